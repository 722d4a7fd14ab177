/*
 * Builds the placeholder-to-value map for a custom spreadsheet export of learning-record grades,
 * tallies evaluation marks per column and per student in a DataTable, and saves grade edits and
 * subject locks. CreateDataMapForCustomExcelExport reads class, term and teacher details from
 * hanamaruCache and walks the subject and kanten lists once per student, keying every value by
 * attendance number, subject code and kanten code. The two counting methods and SetHyokaHanteiData
 * all select columns whose names contain "HYOKA_" or "HANTEI_", and the save method parses those
 * names back into subject and kanten codes. SetKyokaLockState replaces the stored locks for one
 * teacher, class and term and then refreshes the AppCache lock source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Microsoft.VisualBasic;
using Constants = zaltaZo.Data.Constants.Constants;

using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoInput.Logics;
using jalleNo.TsuchihyoInput.Logics;
using zaltaZo.Base.Extensions;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価(学習の記録)系のロジッククラス
    /// </summary>
    public partial class HyokaGakusyuItiranLogic : HyokaBaseLogic, IHyokaGakusyuItiranLogic
    {

        /// <summary>
        /// データ置換用のディクショナリに、学習の記録の評価範囲設定値を格納し返却します。
        /// </summary>
        /// <param name="currentValue">選択済みの年度、学年、組、学期、校時、スキーマ情報</param>
        /// <param name="jidoPersonalData">児童の個人データ</param>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="kyokaKantenData">観点テーブル</param>
        /// <param name="jidoTotatudoData">児童の習得度</param>
        /// <param name="jidoKanitaiData">児童の観点</param>
        /// <param name="jidoHyokaHanteiData">児童の評価判定</param>
        /// <param name="hyokaKijyunData">評価基準データ</param>
        /// <returns>学習の記録の評価範囲設定値</returns>
        public Dictionary<string, string> CreateDataMapForCustomExcelExport(CurrentSettingValues currentValue,
                                                                            List<JidoData> jidoPersonalData, List<KyokaData> kyokaData,
                                                                            List<KyokaHasKantenData> kyokaKantenData, List<JidoTokutenData> jidoTotatudoData,
                                                                            List<JidoTokutenData> jidoKanitaiData, List<JidoTokutenData> jidoHyokaHanteiData,
                                                                            List<HyokakijyunData> hyokaKijyunData) 
        {

            // Keys are added with Dictionary.Add, so each key must be unique: two students sharing
            // a SYUSSEKI_BANGO, or a subject code repeated in kyokaKantenData, throws
            // ArgumentException, which the catch below wraps into an ApplicationException.
            Dictionary<string, string> dataSource = new Dictionary<string, string>();
            // One threshold object is shared by every score-based kanten; the display marks stay
            // fixed at A/B/C, while ValueKijyunA and ValueKijyunB are overwritten for each kanten
            // just before GetHanteiABC uses them.
            Hyokakijyun hKijyun = new Hyokakijyun();
            hKijyun.DispKijyunA = "A";
            hKijyun.DispKijyunB = "B";
            hKijyun.DispKijyunC = "C";
            try
            {
                // A null currentValue yields a null NENDO value here, since Dictionary accepts
                // null values.
                dataSource.Add("NENDO", currentValue != null ? currentValue.Nendo.ToString() : null);
                // Class and term identifiers come from the navigation cache, not from
                // currentValue, so the exported header reflects whatever the left navigation
                // currently holds.
                dataSource.Add("GAKUNEN_CD", hanamaruCache.LeftNaviInfo.GAKUNEN_CD.ToString());
                dataSource.Add("CLASS_CD", hanamaruCache.LeftNaviInfo.CLASS_CD.ToString());
                dataSource.Add("CLASS_NUMBER", hanamaruCache.LeftNaviInfo.CLASS_ID.ToString());
                dataSource.Add("CLASS_NAME", hanamaruCache.LeftNaviInfo.CLASS_NAME_ONLY);
                dataSource.Add("GAKKI_CD", hanamaruCache.LeftNaviInfo.GAKKI_CD.ToString());
                dataSource.Add("GAKKI_NAME", hanamaruCache.LeftNaviInfo.GAKKI_NAME);

                dataSource.Add("MAIN_TEACHER_NAME", hanamaruCache.LoginInfo.TEACHER_NAME);
                dataSource.Add("SUB_TEACHER_NAME", hanamaruCache.LoginInfo.TEACHER_FUKU_NAME);

                //教科と観点情報を代入
                foreach (KyokaHasKantenData kyoka in kyokaKantenData)
                {
                    // Takes the name from the first kyokaData entry with the same subject code;
                    // when none matches, the value stored is null.
                    string val = kyokaData.Where(q => q.KYOKA_CD == kyoka.KYOKA_CD)
                                          .Select(q => q.KYOKA_C4TH_NAME).FirstOrDefault();
                    // The subject name is written for every subject in kyokaKantenData, whereas
                    // the kanten name keys below are written only for subjects flagged IsOutput.
                    dataSource.Add(string.Format("KYOKA_NAME_{0}", kyoka.KYOKA_CD), val);


                    foreach (KantenData kanten in kyoka.KantenData.ToList())
                    {
                        //教科が表示対象外の場合は列を除外
                        if (kyokaData.Where(q => q.IsOutput)
                                     .Select(q => q.KYOKA_CD).Contains(kyoka.KYOKA_CD))
                        {
                            // Keys combine subject and kanten codes, e.g. subject 3 and kanten 2
                            // give "KANTEN_NAME_NORMAL_3_2" and "KANTEN_NAME_C4TH_3_2".
                            dataSource.Add(string.Format("KANTEN_NAME_NORMAL_{0}_{1}", kyoka.KYOKA_CD, kanten.KANTEN_CD),
                                           kanten.KANTEN_NAME);
                            dataSource.Add(string.Format("KANTEN_NAME_C4TH_{0}_{1}", kyoka.KYOKA_CD, kanten.KANTEN_CD),
                                           kanten.KANTEN_C4TH_NAME);
                        }
                    }
                }
                //児童情報を代入
                foreach (JidoData jido in jidoPersonalData)
                {
                    // Per-student keys are suffixed with the attendance number, e.g. number 12
                    // gives "JIDOKANRI_CD_12", "JIDO_NAME_12" and so on.
                    dataSource.Add(string.Format("JIDOKANRI_CD_{0}",
                                                 jido.SYUSSEKI_BANGO), jido.JIDO_KANRI_CD);

                    dataSource.Add(string.Format("SYUSSEKI_BANGO_{0}",
                                                 jido.SYUSSEKI_BANGO.ToString()), jido.SYUSSEKI_BANGO.ToString());

                    dataSource.Add(string.Format("JIDO_NAME_{0}",
                                                 jido.SYUSSEKI_BANGO), jido.JIDO_NAME);

                    dataSource.Add(string.Format("JIDO_BIRTHDAY_{0}",
                                                 jido.SYUSSEKI_BANGO), jido.BIRTHDAY);

                    //観点情報をロード
                    foreach (KyokaHasKantenData kyoka in kyokaKantenData)
                    {
                        //教科が表示対象外の場合は列を除外
                        if (kyokaData.Where(q => q.IsOutput)
                                     .Select(q => q.KYOKA_CD).Contains(kyoka.KYOKA_CD))
                        {

                            foreach (KantenData kanten in kyoka.KantenData.ToList())
                            {
                                // A nonzero HYOKA_TYPE means the A/B/C mark is already stored per
                                // kanten and is copied from jidoKanitaiData; HYOKA_TYPE 0 takes
                                // the else branch, which derives the mark from a numeric score.
                                if (kyoka != null && kanten.HYOKA_TYPE != 0)
                                {

                                    // Matches the student, the current term, the subject and the
                                    // kanten; only the first match is exported, and no SYUKEI key
                                    // is written when none exists.
                                    var vals = jidoKanitaiData.Where(q => q.JidoData.JIDO_CD == jido.JIDO_CD &&
                                                                     q.GAKKI_CD == currentValue.GakkiCd &&
                                                                     q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == kanten.KANTEN_CD);
                                    if (vals.Any())
                                    {
                                                //項目の追加
                                        dataSource.Add(string.Format("SYUKEI_{0}_{1}_{2}",
                                                                           jido.SYUSSEKI_BANGO,
                                                                           kyoka.KYOKA_CD, kanten.KANTEN_CD),
                                                                           vals.FirstOrDefault().GetPropertyValue("HYOKA_ABC").ToString()
                                                      );
                                    }
                                }
                                else
                                {
                                    // Thresholds come from the evaluation-standard row for this
                                    // term, subject and kanten; without such a row the defaults 90
                                    // for A and 60 for B are used.
                                    var val = hyokaKijyunData.FirstOrDefault(q => q.GAKKI_CD == currentValue.GakkiCd &&
                                                                                 q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == kanten.KANTEN_CD);
                                    if (val != null)
                                    {
                                        hKijyun.ValueKijyunA = val.HYOKA_KIJYUN_A;
                                        hKijyun.ValueKijyunB = val.HYOKA_KIJYUN_B;
                                    }
                                    else
                                    {
                                        hKijyun.ValueKijyunA = 90;
                                        hKijyun.ValueKijyunB = 60;
                                    }

                                    // The score record is per student, subject and term; its
                                    // TotatudoList holds one nullable score per kanten code,
                                    // looked up below.
                                    var gakuDat = jidoTotatudoData.FirstOrDefault(q => q.JidoData.JIDO_CD == jido.JIDO_CD &&
                                                                         q.KYOKA_CD == kyoka.KYOKA_CD &&
                                                                         q.GAKKI_CD == currentValue.GakkiCd);

                                    if (gakuDat != null)
                                    {
                                        // A missing kanten entry or a null score leaves the SYUKEI
                                        // key absent rather than writing an empty value.
                                        int? totalVal = null;
                                        if (gakuDat.TotatudoList.TryGetValue(kanten.KANTEN_CD, out totalVal))
                                        {
                                            if (totalVal != null)
                                            {
                                                // Uses the same SYUKEI key pattern as the HYOKA_TYPE
                                                // branch; only one of the two branches runs per
                                                // kanten, so the key is added at most once.
                                                dataSource.Add(string.Format("SYUKEI_{0}_{1}_{2}",
                                                                              jido.SYUSSEKI_BANGO,
                                                                              kyoka.KYOKA_CD, kanten.KANTEN_CD),
                                                                              GetHanteiABC(totalVal.Value, hKijyun)
                                                              );
                                            }
                                        }
                                    }

                                }

                                // The new instance is replaced by either FirstOrDefault result
                                // below, so hyokaKyoka ends up null when no evaluation record
                                // matches.
                                JidoTokutenData hyokaKyoka = new JidoTokutenData();
                                // When the current term is the whole-year code and the kanten
                                // belongs to a particular term, the evaluation is looked up under
                                // the kanten's own term; otherwise it is looked up under the
                                // current term.
                                if (currentValue.GakkiCd == (int)GAKKI_TYPE.NENKAN && kanten.GAKKI_CD != (int)GAKKI_TYPE.NENKAN)
                                {
                                    //最終学期ではなく、観点の学期が学年の場合
                                    hyokaKyoka = jidoHyokaHanteiData.FirstOrDefault(q => q.JidoData.JIDO_CD == jido.JIDO_CD &&
                                                                                    q.GAKKI_CD == kanten.GAKKI_CD &&
                                                                                    q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == kanten.KANTEN_CD);
                                }
                                else
                                {
                                    //それ以外
                                    hyokaKyoka = jidoHyokaHanteiData.FirstOrDefault(q => q.JidoData.JIDO_CD == jido.JIDO_CD &&
                                                                     q.GAKKI_CD == currentValue.GakkiCd &&
                                                                     q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == kanten.KANTEN_CD);
                                }

                                // A record whose HYOKA property is null is skipped; otherwise
                                // HYOKA is unboxed as int, so it must hold an int.
                                if (hyokaKyoka != null && !(object.Equals(hyokaKyoka.GetPropertyValue("HYOKA"), null)))
                                {
                                    int val = (int)hyokaKyoka.GetPropertyValue("HYOKA");

                                    //項目の追加
                                    dataSource.Add(string.Format("HYOKA_{0}_{1}_{2}",
                                                                      jido.SYUSSEKI_BANGO,
                                                                      kyoka.KYOKA_CD, kanten.KANTEN_CD),
                                                                           GetDisplayHyokaMark(val)
                                                  );
                                }
                            }


                            // The subject-level rating is stored as a row whose kanten code is
                            // HanteiCode, the same code SetHyokaHanteiData writes for HANTEI_
                            // columns; one HYOTEI key is written per student and output subject.
                            JidoTokutenData tyoka = jidoHyokaHanteiData.FirstOrDefault(q => q.JidoData.JIDO_CD == jido.JIDO_CD &&
                                                                     q.GAKKI_CD == currentValue.GakkiCd &&
                                                                     q.KYOKA_CD == kyoka.KYOKA_CD && q.KANTEN_CD == HanteiCode);

                            if (tyoka != null && !(object.Equals(tyoka.GetPropertyValue("HYOKA"), null)))
                            {
                                int val = (int)tyoka.GetPropertyValue("HYOKA");
                                // Non-negative ratings are written as their digits, -1 becomes
                                // REPORT_INVALID_SIGN and anything below -1 becomes
                                // REPORT_INVALID_SIGN2; e.g. 4 gives "4", -2 gives the second
                                // sign.
                                string ret = val > -1 ? val.ToString() : val == -1 ?
                                    Constants.REPORT_INVALID_SIGN : Constants.REPORT_INVALID_SIGN2;
                                dataSource.Add(string.Format("HYOTEI_{0}_{1}",
                                                              jido.SYUSSEKI_BANGO,
                                                              kyoka.KYOKA_CD), ret);
                            }
                        }
                    }

                    /* その他の項目 設定ごとに設ける */
                    var dr = currentValue.AppRecodeData.CustomTuutiKomokuData
                                                        .Where(q => q.JIDO_CD == jido.JIDO_CD &&
                                                                    q.GAKKI_CD == currentValue.GakkiCd);
                    // Each custom item row for this student and term adds one key, e.g. attendance
                    // number 12 and type code 7 give "SONOTA_NAIYO_12_7"; two rows with the same
                    // type code would collide on Add.
                    foreach (CUSTOM_TUUTI_KOMOKU_DAT dtKomo in dr)
                    {
                        dataSource.Add(string.Format("SONOTA_NAIYO_{0}_{1}",
                                                     jido.SYUSSEKI_BANGO,
                                                     dtKomo.CUSTOM_TYPE_CD), dtKomo.NAIYO_CUSTOM);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure, including duplicate keys, is logged and rethrown as an
                // ApplicationException that keeps the original as InnerException, so callers
                // receive no partial map.
                LoggerWrap.Error(exc.Message,exc.StackTrace);
                throw new ApplicationException("学習の記録データの取得処理に失敗しました。", exc);
            }
            return dataSource;
        }

        /// <summary>
        /// 引数に指定した教科コードの教科にロックがかかっているか検証し、結果を返却します。
        /// </summary>
        /// <param name="kyokaCode">検証する教科のコード</param>
        /// <param name="gakkiCode">検索条件にする学期コード</param>
        /// <param name="classCode">検索条件にするクラスコード</param>
        /// <param name="copyKyokaLockData">コピー済みの教科ロックデータ</param>
        /// <returns>true:ロック中, false:ロックされてない</returns>
        public bool GetValidateKyokaLock(int kyokaCode,int gakkiCode,int classCode,
                                         List<KYOKA_LOCK_DAT> copyKyokaLockData)
        {
            // Filters the copied lock rows to the given subject, term and class and projects only
            // the LOCK flag.
            var query = copyKyokaLockData.Where(q => q.KYOKA_CD == kyokaCode &&
                                                     q.GAKKI_CD == gakkiCode &&
                                                     q.CLASS_CD == classCode)
                                         .Select(q => q.LOCK);
            // FirstOrDefault on a bool sequence yields false when no row matches, so a subject
            // with no lock row counts as unlocked; when several rows match, only the first
            // decides.
            return query != null && query.FirstOrDefault();
        }

        /// <summary>
        /// 学習の記録データに含まれるすべての観点項目について、
        /// 各項目に入力されたデータのうち、
        /// 評価記号と一致するものの件数を返します。
        /// </summary>
        public List<int[]> GetTotalCountEachOfKanten(DataTable gaksyuDataTable, bool isPrint = true)
        {
            // The singleton's HYOTEI_STAGE_CD chooses which digit mapping is used in print mode.
            AppCache appCache = AppCache.GetInstance();
            // One five-slot array is added per matching column in column order, so index i of the
            // result refers to the i-th HYOKA_/HANTEI_ column, not the i-th column of the table;
            // other columns add nothing.
            List<int[]> retList = new List<int[]>();

            try
            {
                
                foreach (DataColumn targetColumn in gaksyuDataTable.Columns)
                {
                    int aCount = 0;
                    int bCount = 0;
                    int cCount = 0;

                    int aCount_five = 0;
                    int bCount_five = 0;

                    // Contains rather than StartsWith, so any column whose name includes either
                    // marker anywhere is counted.
                    if (targetColumn.ColumnName.Contains("HYOKA_")
                        || targetColumn.ColumnName.Contains("HANTEI_"))
                    {
                        foreach (DataRow row in gaksyuDataTable.Rows)
                        {
                            // A DBNull cell becomes an empty string here and falls to the default
                            // case, counting nowhere.
                            string hyokaValue = row[targetColumn.ColumnName].ToString();
                            if (isPrint)
                            {
                                // Five-stage mapping: A or 5 count in slot 0, B or 4 in slot 1, C
                                // or 3 in slot 2, 2 in slot 3 and 1 in slot 4; e.g. a column
                                // holding "A", "5", "2", "/" yields {2, 0, 0, 1, 0}.
                                if ((appCache.AppConfigInfo.HYOTEI_STAGE_CD == 5))
                                {
                                    switch (hyokaValue)
                                    {
                                        case "A":
                                        case "5":
                                            aCount++;
                                            break;
                                        case "B":
                                        case "4":
                                            bCount++;
                                            break;
                                        case "C":
                                        case "3":
                                            cCount++;
                                            break;

                                        case "2":
                                            aCount_five++;
                                            break;
                                        case "1":
                                            bCount_five++;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else if (appCache.AppConfigInfo.HYOTEI_STAGE_CD == 4)
                                {
                                    // Four-stage mapping: A/4, B/3 and C/2 fill the first three
                                    // slots and 1 goes to slot 3, so slot 4 stays zero.
                                    switch (hyokaValue)
                                    {
                                        case "A":
                                        case "4":
                                            aCount++;
                                            break;
                                        case "B":
                                        case "3":
                                            bCount++;
                                            break;
                                        case "C":
                                        case "2":
                                            cCount++;
                                            break;

                                        case "1":
                                            aCount_five++;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    // Any other stage value uses three levels, A/3, B/2 and C/1,
                                    // leaving slots 3 and 4 at zero.
                                    switch (hyokaValue)
                                    {
                                        case "A":
                                        case "3":
                                            aCount++;
                                            break;
                                        case "B":
                                        case "2":
                                            bCount++;
                                            break;
                                        case "C":
                                        case "1":
                                            cCount++;
                                            break;
                                        default:
                                            break;
                                    }

                                }
                            }
                            else
                            {
                                // Outside print mode the three-level mapping is used whatever the
                                // configured stage is.
                                switch (hyokaValue)
                                {
                                    case "A":
                                    case "3":
                                        aCount++;
                                        break;
                                    case "B":
                                    case "2":
                                        bCount++;
                                        break;
                                    case "C":
                                    case "1":
                                        cCount++;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // Array layout is {A-level, B-level, C-level, fourth level, fifth level};
                        // "-", "/" and empty cells are not counted anywhere.
                        retList.Add(new int[] { aCount, bCount, cCount, aCount_five, bCount_five });
                    }

                }
            }
            catch (Exception exc)
            {
                LoggerWrap.Error(exc.Message,exc.StackTrace);
                throw new ApplicationException("学習の記録データの取得処理に失敗しました。", exc);
            }
            return retList;
        }

        /// <summary>
        /// すべての観点集計結果行を参照し、児童観点集計行を新しく作ります。
        /// </summary>
        public void ReTotalCountEachOfJido(DataTable gaksyuDataTable)
        {
            // Every row in the table must already have the eight TOTAL_JIDO_COUNT_ columns; a
            // missing one throws inside the loop and is rethrown as an ApplicationException after
            // rows before it were already updated.
            try
            {
                foreach (DataRow jidoRow in gaksyuDataTable.Rows)
                {
                    int aCount = 0;
                    int bCount = 0;
                    int cCount = 0;

                    int aCount_five = 0;
                    int bCount_five = 0;
                    int cCount_five = 0;
                    int dCount = 0;
                    int eCount = 0;

                    // Both ifs are tested independently, so a column whose name contains both
                    // markers is counted once as a letter and once as a digit.
                    foreach (DataColumn targetColumn in gaksyuDataTable.Columns)
                    {
                        // HYOKA_ columns contribute letters only; a digit stored in one of them is
                        // ignored.
                        if (targetColumn.ColumnName.Contains("HYOKA_"))
                        {
                            string hyokaValue = jidoRow[targetColumn.ColumnName].ToString();
                            switch (hyokaValue)
                            {
                                case "A":
                                    aCount++;
                                    break;
                                case "B":
                                    bCount++;
                                    break;
                                case "C":
                                    cCount++;
                                    break;
                                default:
                                    break;
                            }
                        }
                        // HANTEI_ columns contribute digits only: 5 through 1 are tallied
                        // separately and later written to TOTAL_JIDO_COUNT_5 through
                        // TOTAL_JIDO_COUNT_1.
                        if (targetColumn.ColumnName.Contains("HANTEI_"))
                        {
                            string hanteiValue = jidoRow[targetColumn.ColumnName].ToString();
                            switch (hanteiValue)
                            {
                                case "5":
                                    aCount_five++;
                                    break;
                                case "4":
                                    bCount_five++;
                                    break;
                                case "3":
                                    cCount_five++;
                                    break;
                                case "2":
                                    dCount++;
                                    break;
                                case "1":
                                    eCount++;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    // Totals are overwritten, not added to; e.g. a row with HYOKA_ cells A, A, B
                    // and a HANTEI_ cell 4 gets A=2, B=1, C=0, count 4 = 1 and the other digit
                    // counts 0.
                    jidoRow["TOTAL_JIDO_COUNT_A"] = aCount;
                    jidoRow["TOTAL_JIDO_COUNT_B"] = bCount;
                    jidoRow["TOTAL_JIDO_COUNT_C"] = cCount;
                    jidoRow["TOTAL_JIDO_COUNT_1"] = eCount;
                    jidoRow["TOTAL_JIDO_COUNT_2"] = dCount;
                    jidoRow["TOTAL_JIDO_COUNT_3"] = cCount_five;
                    jidoRow["TOTAL_JIDO_COUNT_4"] = bCount_five;
                    jidoRow["TOTAL_JIDO_COUNT_5"] = aCount_five;
                }
            }
            catch (Exception exc)
            {
                LoggerWrap.Error(exc.Message,exc.StackTrace);
                throw new ApplicationException("学習の記録データの取得処理に失敗しました。", exc);
            }
        }

        /// <summary>
        /// 児童評価判定用データテーブルに適用されたデータを判定用データに反射します。
        /// </summary>
        /// <param name="jidoHyokaHanteiDataTable">児童判定コードが表示された児童評価判定データテーブル</param>
        /// <param name="setting">選択済みの年度、学年、組、学期、校時、スキーマ情報</param>
        public bool SetHyokaHanteiData(TsuchihyoDataContext dc, DataTable jidoHyokaHanteiDataTable, CurrentSettingValues setting)
        {
            // Returns true only when every cell was upserted; the first failed upsert returns
            // false at once, leaving later cells unwritten, and an exception also yields false.
            bool commitFlag = true;

            try
            {
                // The data context must be prepared before ExecuteParametrerOfUpdateOrInsert is
                // called for each cell below.
                dc.GAKUSYU_DAT.SetPrepareOfUpdateOrInsert();

                foreach (DataRow jidoRow in jidoHyokaHanteiDataTable.Rows)
                {
                    foreach (DataColumn targetColumn in jidoHyokaHanteiDataTable.Columns)
                    {
                        if (targetColumn.ColumnName.Contains("HYOKA_")
                            || targetColumn.ColumnName.Contains("HANTEI_"))
                        {
                            // Column names carry the codes: "HYOKA_3_1_2" splits into subject 3,
                            // term segment 1 and kanten 2, while "HANTEI_3" carries only subject
                            // 3; a non-numeric segment makes int.Parse throw, which the catch
                            // turns into false.
                            string[] ids = targetColumn.ColumnName.Split('_');
                            int kCode = int.Parse(ids[1]);
                            GAKUSYU_DAT gaDat = new GAKUSYU_DAT();
                            gaDat.GAKUNEN_CD = setting.GakunenCd;
                            gaDat.CLASS_CD = setting.ClassCd;
                            gaDat.GAKKI_CD = setting.GakkiCd;
                            // The JIDO_CD column must hold a boxed int for this cast to succeed.
                            gaDat.JIDO_CD = (int)jidoRow["JIDO_CD"];
                            gaDat.KYOKA_CD = kCode;

                            if (targetColumn.ColumnName.Contains("HYOKA_"))
                            {
                                // The term segment is used only to rebuild the column name; the
                                // saved GAKKI_CD comes from setting.GakkiCd.
                                int gCode = int.Parse(ids[2]);
                                int kanten = int.Parse(ids[3]);
                                gaDat.KANTEN_CD = kanten;

                                string formatString = string.Format("{0}_{1}_{2}", kCode, gCode, kanten);
                                string value = jidoRow["HYOKA_" + formatString].ToNullOrString();

                                // An empty or null cell leaves HYOKA_HANTEI at its initial value,
                                // yet the record is still upserted, so clearing a cell overwrites
                                // the stored mark.
                                if (!object.Equals(value, null) && value != string.Empty)
                                {
                                    // GetValueOfIndex turns the displayed mark into the stored
                                    // value.
                                    gaDat.HYOKA_HANTEI = GetValueOfIndex(value);
                                }
                            }
                            else if (targetColumn.ColumnName.Contains("HANTEI_"))
                            {
                                string formatString = string.Format("{0}", kCode);
                                gaDat.KANTEN_CD = HanteiCode; //観点コードの対応がないので、判定コードを"9"状態で保存
                                string value = jidoRow["HANTEI_" + formatString].ToNullOrString();

                                if (!object.Equals(value, null) && value != string.Empty)
                                {
                                    gaDat.HYOKA_HANTEI = GetValueOfIndex(value);
                                }
                            }
                            // One upsert is issued per HYOKA_/HANTEI_ cell of every row.
                            if (!dc.GAKUSYU_DAT.ExecuteParametrerOfUpdateOrInsert(gaDat))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception sqlExc)
             {
                 // Errors are logged as warnings, not rethrown, so callers learn of them only
                 // through the false result.
                 LoggerWrap.Warning(sqlExc.Message,sqlExc.StackTrace);
                 commitFlag = false;
             }
            return commitFlag;
        }

        /// <summary>
        /// 引数に指定した教科ロックデータを教科ロックテーブルに保存し、
        /// アプリケーションキャッシュをテーブルの最新状態に更新します。
        /// </summary>
        /// <param name="kyokaLockList">教科ロックデータ</param>
        /// <param name="teacherCd">ロックをかける対象の担任コード</param>
        /// <param name="classCd">ロックをかける対象のクラスコード</param>
        /// <param name="gakkiCd">ロックをかける対象の学期コード</param>
        /// <returns>false:失敗 true:成功</returns>
        public bool SetKyokaLockState(ConfigDataContext cd,
                                      List<KYOKA_LOCK_DAT> kyokaLockList, int teacherCd, int classCd, int gakkiCd)
        {
            // Steps run in a fixed order: ensure the table exists, delete the old locks for this
            // teacher, class and term, insert the new list, then refresh the cache.
            bool commitFlag = true;
            try
            {
                // Creates the lock table on first use so the delete and insert below have a table
                // to work on.
                if (!cd.KYOKA_LOCK_DAT.IsConfirmTable("KYOKA_LOCK_DAT", "TABLE"))
                {
                    cd.KYOKA_LOCK_DAT.CreateTable();
                }

                // commitFlag is still true here, so a failed delete returns false before anything
                // is inserted.
                if (!cd.KYOKA_LOCK_DAT.Delete(teacherCd, classCd, gakkiCd))
                {
                    return !commitFlag;
                }
                // The insert statement must be prepared before ExecuteParametrerOfInsert writes
                // the list.
                cd.KYOKA_LOCK_DAT.SetPrepareOfInsert();
                // The cache is refreshed only when the insert succeeds. On a failed insert, the
                // method returns false, and the cache keeps its previous lock state.
                if (cd.KYOKA_LOCK_DAT.ExecuteParametrerOfInsert(kyokaLockList))
                {
                    var appCache = AppCache.GetInstance();
                    // The cache source is rebuilt from kyokaLockList through UpdateKyokaLockRecord
                    // rather than reread from the table.
                    appCache.AppConfigInfo.SetKyokaLockSource(UpdateKyokaLockRecord(kyokaLockList));
                }
                else
                {
                    commitFlag = false;
                }
            }
            catch (Exception sqlExc)
            {
                // Exceptions are logged, and the method returns false.
                LoggerWrap.Warning(sqlExc.Message,sqlExc.StackTrace);
                commitFlag = false;
            }
            return commitFlag;
        }

        /// <summary>
        /// 評価ステージに合わせた文字配列を返却します。
        /// </summary>
        /// <returns>入力可能な評価記号の文字配列</returns>
        public string[] GetArrayOfValidationKey(CurrentSettingValues setting)
        {
            // Lists the characters accepted as input for the configured rating stage; the letters
            // A/B/C and the symbols "-" and "/" are accepted at every stage.
            string[] targetArray = null;
            // Stage 5 allows digits 5 to 1, stage 4 allows 4 to 1, and any other value, including
            // 3 or an unexpected code, falls to the three-digit set 3 to 1.
            switch (setting.HyoteiStageCd)
            {
                case 5:
                    targetArray = new string[] { "A", "B", "C",
                                         "5", "4", "3", "2", "1",
                                         "-", "/" };
                    break;
                case 4:
                    targetArray = new string[] { "A", "B", "C",
                                         "4", "3", "2", "1",
                                         "-", "/" };
                    break;
                default:
                    targetArray = new string[] { "A", "B", "C",
                                         "3", "2", "1",
                                         "-", "/" };
                    break;
            }
            return targetArray;
        }
    }
}
