/*
 * Builds and saves the special-activities grid for the guidance-record (要録) input page.
 * GetGakkiListData and CreateTokubetuKatudoGridData both filter the fixed gakkiList table by
 * setting.GakkiseiCd, so the term list and the grid get the same term rows in the same order. The
 * grid has one row per child per term, a HYOKA_ and a NAIYO_ column for each activity type in use,
 * and NAIYO_99 for the overall comment. SetTokubetuKatudoData reads the NAIYO_ column names back
 * to recover the type codes, so building and saving depend on the same naming. Load failures are
 * logged and rethrown as ApplicationException, while save failures are logged and reported only as
 * a status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using System.Linq;
namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価特記・活動の記録－要録入力用ロジック
    /// </summary>
    public class HyokaTokubetuKatudoYourokuLogic : HyokaTokubetuKatudoItiranLogic, IHyokaTokubetuKatudoYourokuLogic
    {
        /// <summary>
        /// 学期名称を格納した学期データ
        /// </summary>
        private GakkiData[] gakkiList = new GakkiData[]{
            new GakkiData
            {
                // Entries are grouped by GAKKI_TYPE_CD (3 and 2), and within a group the array
                // order is the row order of every grid built from it; GAKKI_CD 99 is the 要録 row
                // and 9 the full-year row, and these codes are what grid rows carry in GAKKI_CD
                // and what saved records are matched on.
                GAKKI_TYPE_CD = 3,
                GAKKI_CD = 99,
                GAKKI_NAME = "要録"
            },new GakkiData
            {
                GAKKI_TYPE_CD = 3,
                GAKKI_CD = 1,
                GAKKI_NAME = "1学期"
            },new GakkiData
            {
                GAKKI_TYPE_CD = 3,
                GAKKI_CD = 2,
                GAKKI_NAME = "2学期"
            },new GakkiData
            {
                GAKKI_TYPE_CD = 3,
                GAKKI_CD = 3,
                GAKKI_NAME = "3学期"
            },new GakkiData
            {
                GAKKI_TYPE_CD = 3,
                GAKKI_CD = 9,
                GAKKI_NAME = "年間"
            },new GakkiData
            {
                GAKKI_TYPE_CD = 2,
                GAKKI_CD = 99,
                GAKKI_NAME = "要録"
            },new GakkiData
            {
                GAKKI_TYPE_CD = 2,
                GAKKI_CD = 4,
                GAKKI_NAME = "前期"
            },new GakkiData
            {
                GAKKI_TYPE_CD = 2,
                GAKKI_CD = 5,
                GAKKI_NAME = "後期"
            },new GakkiData
            {
                GAKKI_TYPE_CD = 2,
                GAKKI_CD = 9,
                GAKKI_NAME = "年間"
            }
        };

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HyokaTokubetuKatudoYourokuLogic()
        {
            // Sets the inherited pageType field to SHIDOU_YOUROKU; the constructor does nothing
            // else.
            this.pageType = PAGE_INPUT_TYPE.SHIDOU_YOUROKU;
        }
        #endregion

        /// <summary>
        /// 表データ用の学期のデータを取得する
        /// </summary>
        /// <param name="setting">年度、組、児童情報</param>
        /// <returns>データテーブル</returns>
        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            // The term name is stored under JIDO_NAME and the running number under SYUSSEKI_BANGO,
            // the same column names the grid built below uses.
            DataTable dtGakki = new DataTable();
            try
            {
                //列情報を追加
                dtGakki.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dtGakki.Columns.Add("JIDO_NAME", typeof(string));

                GakkiData[] gakkilist = this.gakkiList;

                // Only terms of the current term system are kept; with GakkiseiCd 2 the rows are
                // 要録, 前期, 後期, 年間 in array order, and a code matching no entry yields a table with
                // columns but no rows.
                List<GakkiData> dataSourse = gakkilist.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                int count = 0;
                foreach (GakkiData gakkiRow in dataSourse)
                {
                    //取得したデータがなくても、追加
                    var dr = dtGakki.NewRow();
                    // Pre-increment numbers the rows from 1; for example, the four rows for
                    // GakkiseiCd 2 get 1 to 4.
                    dr["SYUSSEKI_BANGO"] = ++count;
                    dr["JIDO_NAME"] = gakkiRow.GAKKI_NAME;
                    dtGakki.Rows.Add(dr);
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Any failure is logged and wrapped, so callers see an ApplicationException with
                // the original exception as InnerException.
                throw new ApplicationException("学期データの取得に失敗しました。", ex);
            }

            return dtGakki;

        }

        /// <summary>
        /// 表データを作成する
        /// </summary>
        /// <param name="jidoSidoTuutiData">児童指導通知データ</param>
        /// <param name="tokubetuKatudoTypeData">特別活動の種類データ</param>
        /// <param name="jidoData">児童データリスト</param>
        /// <param name="setting">年度、組、児童情報</param>
        /// <param name="isJidoAll">児童全員フラグ</param>
        /// <returns>画面表示用データ</returns>
        public DataTable CreateTokubetuKatudoGridData(List<JidoSidoTuutiData> jidoSidoTuutiData, List<UserCustomKomokuData> tokubetuKatudoTypeData, List<JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            // The column layout is the fixed key columns, then all HYOKA_ columns, then all NAIYO_
            // columns, then NAIYO_99. SetTokubetuKatudoData parses the part after the underscore
            // of each NAIYO_ name as an int, so every suffix must stay numeric.
            DataTable dt = new DataTable();
        
            try
            {
                //列情報を追加
                dt.Columns.Add("NENDO", typeof(int));
                dt.Columns.Add("CLASS_CD", typeof(int));
                dt.Columns.Add("JIDO_CD", typeof(int));
                dt.Columns.Add("SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_SYUSSEKI_BANGO", typeof(int));
                dt.Columns.Add("JIDO_NAME", typeof(string));
                dt.Columns.Add("GAKKI_NAME", typeof(string));
                dt.Columns.Add("GAKKI_CD", typeof(int));

                //使用中の特別活動の種類データ
                List<UserCustomKomokuData> usedTokubetukatudoType = tokubetuKatudoTypeData.Where(q => q.IS_USE == 1).OrderBy(o => o.ORDERNO).ToList();

                // Only types flagged IS_USE 1 get columns, in ORDERNO order. Two used types with
                // the same CUSTOM_TYPE_CD, or one with code 99, would produce a duplicate column
                // name, and Columns.Add would throw into the catch below.
                foreach (var typeRow in usedTokubetukatudoType.ToList())
                {
                    //活動種類ごとの評価
                    var typeCdHyoka = typeRow.CUSTOM_TYPE_CD.ToString();
                    dt.Columns.Add("HYOKA_" + typeCdHyoka, typeof(string));
                }

                //特別活動 
                foreach (var typeRow in usedTokubetukatudoType.ToList())
                {
                    var typeCd= typeRow.CUSTOM_TYPE_CD.ToString();
                    dt.Columns.Add("NAIYO_" + typeCd, typeof(string));
                }

                //活動全体についてのコメント
                dt.Columns.Add("NAIYO_99", typeof(string));

                GakkiData[] arrGakki = gakkiList;

                // This is the same filter used in GetGakkiListData, so each child gets exactly the
                // term rows of that list, in the same order.
                List<GakkiData> dataSourse =arrGakki.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();

                List<JidoData> lstJido;

                // With isJidoAll false, only the child matching setting.JidoCd is kept; if none
                // matches, the grid has its columns but no rows.
                if (isJidoAll)
                {
                    //全児童
                    lstJido = jidoData.ToList();
                }
                else
                {
                    //児童指定
                    lstJido = jidoData.Where(q => q.JIDO_CD == setting.JidoCd).ToList();
                }

                foreach (JidoData jido in lstJido)
                {
                    // count restarts for every child, so SYUSSEKI_BANGO is the row's position
                    // within that child's term block, while JIDO_SYUSSEKI_BANGO keeps the child's
                    // own number; for example, two children under GakkiseiCd 3 give ten rows,
                    // numbered 1 to 5 twice.
                    var count = 0;

                    foreach (GakkiData gakki in dataSourse.ToList())
                    {
                        //表データの行
                        var dr = dt.NewRow();

                        dr["NENDO"] = setting.Nendo;
                        dr["CLASS_CD"] = setting.ClassCd;
                        dr["SYUSSEKI_BANGO"] = ++count;
                        dr["JIDO_SYUSSEKI_BANGO"] = jido.SYUSSEKI_BANGO;
                        dr["JIDO_CD"] = jido.JIDO_CD;
                        dr["JIDO_NAME"] = jido.JIDO_NAME;
                        dr["GAKKI_NAME"] = gakki.GAKKI_NAME;
                        dr["GAKKI_CD"] = gakki.GAKKI_CD;

                        foreach (UserCustomKomokuData customRow in usedTokubetukatudoType.ToList())
                        {
                            var typeCdNaiyo = customRow.CUSTOM_TYPE_CD.ToString();

                            // A record is matched on term, child and type; if several match, the
                            // first one in the input list wins.
                            var nowOrigin = jidoSidoTuutiData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD && q.CUSTOM_TYPE_CD == customRow.CUSTOM_TYPE_CD);

                            // With no matching record, both cells stay DBNull. A stored rating
                            // goes through GetDisplayHyokaMark for display, and
                            // SetTokubetuKatudoData turns the shown value back with
                            // GetValueOfIndex.
                            if (nowOrigin != null)
                            {
                                //活動の名前ごとのコメント
                                dr["NAIYO_" + typeCdNaiyo] = nowOrigin.NAIYO_CUSTOM;
                                //活動ごとの評価
                                dr["HYOKA_" + typeCdNaiyo] = GetDisplayHyokaMark(nowOrigin.HYOKA_CUSTOM);
                            }
                        }

                        //活動全体に対するコメント
                        var allActOrigin = jidoSidoTuutiData.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == jido.JIDO_CD && q.CUSTOM_TYPE_CD == 99);
                        // The overall comment is a record with CUSTOM_TYPE_CD 99 and has no rating
                        // column; if no such record exists, NAIYO_99 stays DBNull.
                        if (allActOrigin != null)
                        {
                            dr["NAIYO_99"] = allActOrigin.NAIYO_CUSTOM;
                        }

                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Wrapped the same way as in GetGakkiListData, so callers of both load methods
                // handle only ApplicationException.
                throw new ApplicationException("特別活動の記録の項目データの取得に失敗しました。", ex);
            }

            return dt;
        }


        /// <summary>
        /// 特別活動の記録データを設定する
        /// </summary>
        /// <param name="dc">データクラス</param>
        /// <param name="tokubetuKatudoGridDataTable">特別活動の記録画面に表示されているデータ</param>
        /// <param name="setting">年度、組、児童情報</param>
        /// <returns>登録処理結果</returns>
        public ResultEnumStatus SetTokubetuKatudoData(TsuchihyoDataContext dc, DataTable tokubetuKatudoGridDataTable, CurrentSettingValues setting)
        {
            // Every failure path, including a thrown exception, returns ExceedColumnWordCount; the
            // returned status is the only error signal and nothing is rethrown.
            ResultEnumStatus resultStatus = ResultEnumStatus.ProcessingSuccess;

            try
            {

                //取得データの削除処理
                if (!dc.TOKUBETU_KATUDO_DAT.DeleteByClassCdAndJidoCd(setting.ClassCd, setting.JidoCd, true))
                {
                    // Reached when DeleteByClassCdAndJidoCd reports failure for the class and
                    // child in setting; the save stops here, before any insert.
                    return ResultEnumStatus.ExceedColumnWordCount;
                }

                // Runs once, after the delete and before every ExecuteParametrerOfInsert call in
                // the column loop.
                dc.TOKUBETU_KATUDO_DAT.SetPrepareOfInsert();

                // With no rows, the old records are still deleted and success is returned with
                // nothing inserted. Only row 0 is read, so one term is saved, using that row's
                // GAKKI_CD.
                if (tokubetuKatudoGridDataTable.Rows.Count > 0)
                {
                    var dr = tokubetuKatudoGridDataTable.Rows[0];

                    foreach (DataColumn column in tokubetuKatudoGridDataTable.Columns)
                    {
                        //コメントの場合
                        if (column.ColumnName.Contains("NAIYO_"))
                        {
                            //カラム名からcustomcdを取り出す
                            var typeCd = column.ColumnName.Split('_');
                            // For NAIYO_12 the split gives NAIYO and 12, so the type code is 12;
                            // NAIYO_99 gives 99, the overall comment. A suffix that is not an int
                            // makes int.Parse throw, which ends in the catch below.
                            var typeCdInt = int.Parse(typeCd[1]);
                            var typeCdStr = typeCd[1];
                            var tokubetuDat = new TOKUBETU_KATUDO_DAT();

                            // Grade, class and child come from setting, not from the grid row;
                            // only GAKKI_CD, the text and the rating come from the row.
                            tokubetuDat.GAKUNEN_CD = setting.GakunenCd;
                            tokubetuDat.CLASS_CD = setting.ClassCd;
                            tokubetuDat.GAKKI_CD = (int)dr["GAKKI_CD"];
                            tokubetuDat.JIDO_CD = setting.JidoCd;
                            tokubetuDat.TOKUBETU_KATUDO_TYPE_CD = typeCdInt;
                            // DBNull becomes null, so an empty cell is saved with no text; a
                            // record is still inserted for every NAIYO_ column, even when both its
                            // text and rating are empty.
                            tokubetuDat.NAIYO = !Equals(dr["NAIYO_" + typeCdStr], DBNull.Value) ? dr["NAIYO_" + typeCdStr].ToString() : null;

                            //活動に対する評価要素を入手
                            if (typeCdStr != "99" && !Equals(dr["HYOKA_" + typeCdStr], null))
                            {
                                // Type 99 has no HYOKA_ column, so it skips this block and its
                                // HYOKA stays unset; other types convert the displayed mark
                                // through GetValueOfIndex and store it as a nullable byte.
                                var hyoka = dr["HYOKA_" + typeCdStr].ToString();
                                tokubetuDat.HYOKA = (byte?)GetValueOfIndex(hyoka);
                            }
                            if (!dc.TOKUBETU_KATUDO_DAT.ExecuteParametrerOfInsert(tokubetuDat))
                            {
                                // The first failed insert ends the save, and the columns after it
                                // are not inserted.
                                return ResultEnumStatus.ExceedColumnWordCount;
                            }


                        }

                    }
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                // Unlike the two load methods, an exception here is logged and turned into the
                // status instead of being rethrown.
                return ResultEnumStatus.ExceedColumnWordCount;
            }

            return resultStatus;
        }
    }
}
