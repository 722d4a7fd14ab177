/*
 * Builds and saves the grid for the comprehensive learning time record, one row per student and
 * term. The fixed term table is filtered by the setting's GakkiseiCd. One method returns a
 * numbered list of term names. Another builds rows ordered by student and then by term, with one
 * text column per enabled custom item, each named "NAIYO_CUSTOM_" plus the item code. The save
 * method deletes the stored data for the current class and student, prepares the insert, and then
 * writes one record per "NAIYO_" column from the grid's first row only.
 */
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace jalleNo.TsuchihyoInput.Logics
{
    public class HyokaSogoGakusyuJikanYourokuLogic : HyokaSogoGakusyuJikanItiranLogic, IHyokaSogoGakusyuJikanYourokuLogic
    {
        //学期リスト
        private GakkiData[] gakkiList = new GakkiData[] {
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 99, GAKKI_NAME = "要録" },
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期" },
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期" },
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期" },
            new GakkiData() { GAKKI_TYPE_CD = 3, GAKKI_CD = 9, GAKKI_NAME = "年間" },

            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 99, GAKKI_NAME = "要録" },
            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期" },
            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期" },
            new GakkiData() { GAKKI_TYPE_CD = 2, GAKKI_CD = 9, GAKKI_NAME = "年間" },
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaSogoGakusyuJikanYourokuLogic()
        {
            // Fixes the inherited page type for every instance of this logic.
            this.pageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
        }

        /// <summary>
        /// 学期のリストデータの初期表示データを取得します。
        /// </summary>
        /// <param name="setting">現在設定値</param>
        /// <returns>表示用データテーブル</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            DataTable data = new DataTable();
            int cnt = 0;

            try
            {
                data.Columns.Add("SYUSSEKI_BANGO", typeof(Int32));
                data.Columns.Add("JIDO_NAME", typeof(string));
                // Entries keep their array order. For example, GakkiseiCd 2 yields 要録, 前期, 後期 and
                // 年間, numbered 1 to 4. A code that matches no entry returns a table with two
                // columns and no rows.
                var gakkiList = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList<GakkiData>();
                foreach (var gakki in gakkiList)
                {
                    DataRow row = data.NewRow();

                    // The pre-increment makes the numbering start at 1, not 0.
                    row["SYUSSEKI_BANGO"] = ++cnt;
                    row["JIDO_NAME"] = gakki.GAKKI_NAME;

                    data.Rows.Add(row);
                }
            }
            catch (Exception e)
            {
                // The error is logged, then rethrown wrapped so callers get one exception type
                // with a fixed message.
                LoggerWrap.Error(e.Message, e.StackTrace);
                throw new ApplicationException("学期データの取得に失敗しました。", e);
            }

            return data;
        }

        /// <summary>
        /// 表示用グリッドデータ生成を行います。
        /// </summary>
        /// <param name="jidoSidoTuutiData">児童指導通知データ</param>
        /// <param name="customTypeData">ユーザーカスタム項目データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="setting">現在設定値</param>
        /// <param name="isJidoAll">クラス内の児童を全て取得するフラグ</param>
        /// <returns>表示用データテーブル</returns>
        public DataTable CreateCustomTuutiKomokuForGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> customTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            DataTable data = new DataTable();

            try
            {
                data.Columns.Add("NENDO", typeof(Int32));
                data.Columns.Add("CLASS_CD", typeof(Int32));
                data.Columns.Add("JIDO_CD", typeof(Int32));
                data.Columns.Add("SYUSSEKI_BANGO", typeof(Int32));//列上の項番
                data.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(Int32));//出席番号
                data.Columns.Add("JIDO_NAME", typeof(string));//児童名
                data.Columns.Add("GAKKI_NAME", typeof(string));
                data.Columns.Add("GAKKI_CD", typeof(Int32));


                //表示するユーザカスタマイズ項目
                List<UserCustomKomokuData> disp_CustomList = customTypeData
                                                                .Where(q => q.IS_USE == 1)
                                                                .OrderBy(o => o.ORDERNO)
                                                                .ToList<UserCustomKomokuData>();

                //グリッドに表示データのカラムを追加
                List<UserCustomKomokuData> addList = disp_CustomList.ToList<UserCustomKomokuData>();
                // Column names come from CUSTOM_TYPE_CD, so item code 7 gives "NAIYO_CUSTOM_7".
                // The fill loop below and the save method both rebuild these names the same way.
                // Two enabled items with the same code would make Columns.Add throw, which ends in
                // the ApplicationException below.
                foreach (UserCustomKomokuData row in addList)
                {
                    string cntStr = row.CUSTOM_TYPE_CD.ToString();
                    data.Columns.Add("NAIYO_CUSTOM_" + cntStr, typeof(string));
                }

                // 表示する学期リストを取得
                var gakkiList = this.gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList<GakkiData>();

                // 表示する児童リストを取得
                // ・isJidoAllの場合→クラス内の児童を全て取得
                // ・それ以外の場合→その児童のみ取得
                List<JidoData> jidoList;
                // With isJidoAll the whole class is shown; otherwise only students whose JIDO_CD
                // equals setting.JidoCd are kept. If none match, the table has columns but no
                // rows.
                if (isJidoAll)
                {
                    jidoList = jidoData.ToList();
                }
                else
                {
                    jidoList = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }

                // 表示グリッドに格納するためのデータを生成
                // ・データを児童、学期の順で表示する為、児童のループ内に学期のループを用意する。
                foreach (var jido in jidoList)
                {
                    // The counter resets for each student, so SYUSSEKI_BANGO numbers the term rows
                    // inside one student as 1, 2, 3 and so on. The student's own number goes into
                    // JIDO_SYUSSEKI_BANGO instead.
                    int rowCnt = 0;
                    foreach (var gakki in gakkiList.ToList())
                    {
                        DataRow row = data.NewRow();

                        row["NENDO"] = setting.Nendo;
                        row["CLASS_CD"] = setting.ClassCd;
                        row["JIDO_CD"] = jido.JIDO_CD;

                        row["JIDO_NAME"] = jido.JIDO_NAME;
                        row["SYUSSEKI_BANGO"] = ++rowCnt;
                        row["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        row["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        row["GAKKI_CD"] = gakki.GAKKI_CD;

                        // カスタム項目の分だけループ
                        foreach (UserCustomKomokuData custom in disp_CustomList.ToList())
                        {
                            // 追加したカラム名と同じに
                            string cntStr = custom.CUSTOM_TYPE_CD.ToString();

                            // A record matches on term, student and item code together. If several
                            // match, only the first is used.
                            var jidoTuuti = jidoSidoTuutiData.Where(q => q.GAKKI_CD == gakki.GAKKI_CD
                                                                      && q.JIDO_CD == jido.JIDO_CD
                                                                      && q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD)
                                                              .FirstOrDefault();
                            // Without a matching record the cell stays DBNull, and the save method
                            // stores it as null.
                            if (jidoTuuti != null)
                            {
                                row["NAIYO_CUSTOM_" + cntStr] = jidoTuuti.NAIYO_CUSTOM;
                            }
                        }
                        data.Rows.Add(row);
                    }
                }
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.Message, e.StackTrace);
                // Same log-and-wrap handling as the term list, with this method's own message.
                throw new ApplicationException("外国語活動の記録のデータの取得に失敗しました。", e);
            }

            return data;
        }
        /// <summary>
        /// 総合的な学習時間データを更新することで、画面入力データを登録します。
        /// </summary>
        /// <param name="dc">Data Connector</param>
        /// <param name="customGridDataTable">総合的な学習時間の記録グリッドテーブル</param>
        /// <param name="setting">現在設定値</param>
        /// <returns>処理結果ステータス</returns>
        public ResultEnumStatus SetSogoGakusyuJikanData(TsuchihyoDataContext dc, DataTable customGridDataTable, CurrentSettingValues setting)
        {
            // This value is returned only if the delete and every insert succeed. An empty grid
            // still returns it once the delete has succeeded.
            ResultEnumStatus result = ResultEnumStatus.ProcessingSuccess;

            try
            {
                // 登録対象データ削除
                if (!dc.SOGO_GAKUSYU_JIKAN_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, true))
                {
                    // If the delete fails, nothing is inserted and the method stops here.
                    return ResultEnumStatus.ExceedColumnWordCount;
                }


                // 登録準備
                dc.SOGO_GAKUSYU_JIKAN_DAT.SetPrepareOfInsert();

                // 総合的な学習時間の記録グリッドのみのため、1行目のみチェック
                if (customGridDataTable.Rows.Count > 0)
                {
                    // Only the first row is read, so only one student and term combination is
                    // saved per call. Any further rows in the table are ignored.
                    DataRow row = customGridDataTable.Rows[0];

                    foreach (DataColumn col in customGridDataTable.Columns)
                    {
                        // Only the custom content columns start with "NAIYO_". The key columns,
                        // such as GAKKI_CD and JIDO_CD, are skipped.
                        if (col.ColumnName.StartsWith("NAIYO_"))
                        {
                            // "NAIYO_CUSTOM_7" splits into "NAIYO", "CUSTOM" and "7", so index 2
                            // holds the item code 7. A "NAIYO_" column with fewer than three
                            // parts, or a non-numeric third part, throws and is handled by the
                            // catch below.
                            string[] colNameSplit = col.ColumnName.Split('_');

                            int customCd = int.Parse(colNameSplit[2]);
                            string cntStr = colNameSplit[2];


                            // その内容データ登録
                            SOGO_GAKUSYU_JIKAN_DAT data = new SOGO_GAKUSYU_JIKAN_DAT();
                            data.GAKUNEN_CD = setting.GakunenCd;                // 学年
                            data.CLASS_CD = setting.ClassCd;                    // クラスＣＤ
                            // These unboxing casts need the GAKKI_CD and JIDO_CD cells to hold
                            // Int32 values. A DBNull cell throws InvalidCastException, which ends
                            // in the catch below.
                            data.GAKKI_CD = (int)row["GAKKI_CD"];               // 学期編集
                            data.JIDO_CD = (int)row["JIDO_CD"];                 // 児童編集
                            data.SOGO_GAKUSYU_JIKAN_TYPE_CD = customCd;         // ユーザカスタマイズ項目種別コード
                            // DBNull is turned into a null NAIYO; any other value is stored as its
                            // string form.
                            data.NAIYO = !row["NAIYO_CUSTOM_" + cntStr].Equals(DBNull.Value) ? row["NAIYO_CUSTOM_" + cntStr].ToString() : null;// 内容

                            // データ登録
                            if (!dc.SOGO_GAKUSYU_JIKAN_DAT.ExecuteParametrerOfInsert(data))
                            {
                                // The first failed insert returns at once, and the remaining
                                // columns are not written.
                                return ResultEnumStatus.ExceedColumnWordCount;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged as warnings and not rethrown. The delete failure, insert
                // failure and exception paths all return this same status.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                return ResultEnumStatus.ExceedColumnWordCount;
            }

            return result;
        }
    }
}
