/*
 * Finds the score-sheet workbooks that belong to the logged-in teacher and imports their marks
 * into the database. CreateSaitenFileName walks the teacher's classes, unlocked terms, subjects
 * and units in the cached records, and keeps only the entries whose file exists on disk. For a
 * chosen file, GetReadRange finds the mark block on a sheet. SaveReadTokutenDataFromFile then
 * turns that block into per-pupil, per-question scores and, when only absent pupils are imported,
 * merges them with the stored scores. It writes the scores in one transaction and then reloads the
 * cached score data. Lookups read the shared hanamaruCache, and every cell read goes through
 * GetCellContent, which turns a missing row or cell into an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.POIFS.FileSystem; // NPOI使用宣言
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Constants;
using jalleNo.Common.Logics;
using zaltaZo;
using System.Collections;
using System.Reflection;
using System.IO;
using jalleNo.ShukeiInput.Logics;
using System.Transactions;
using jalleNo.Settei.Logics;
using zaltaZo.Home.Logics;

namespace jalleNo.Home.Logics
{
    public class TopHomeLogic : BaseLogic, ITopHomeLogic
    {
        public const int SaitenSheetNum = 0;
        /// <summary>
        /// GetReadRange compares cells with this text to find the first pupil row in column 0 and
        /// the first question column in row 0.
        /// </summary>
        public const string FirstContent = "1";
        /// <summary>
        /// The row scan in GetReadRange stops at the first column-0 cell that contains this text,
        /// so the row above it becomes LastRow.
        /// </summary>
        public const string LastContentRow = "平均";

        /// <summary>
        /// Each instance creates its own helper logics, which the import path uses for grid
        /// building, score storage and unit lookup.
        /// </summary>
        SetteiSyosetumonLogic setteiSyosetumonLogic = new SetteiSyosetumonLogic();
        InputMarubatuItiranLogic inputMarubatuItiranLogic = new InputMarubatuItiranLogic();
        InputMarubatuJidoLogic inputMarubatuJidoLogic = new InputMarubatuJidoLogic();

        /// <summary>
        /// 現状の設定につながる採点ファイル名一覧を作成します
        /// </summary>
        /// <returns></returns>
        public List<SaitenFileNameData> CreateSaitenFileName()
        {
            List<SaitenFileNameData> result = new List<SaitenFileNameData>();
            // These hold the logged-in teacher, the term system and the cached class assignments
            // and units; every loop below filters them in memory.
            int nowTeacherCode = hanamaruCache.LoginInfo.TEACHER_CD.Value;
            int nowGakkiseiCd = hanamaruCache.AppConfigInfo.GAKKISEI_CD;
            List<CLASS_ASSIGN_DAT> classDataList = hanamaruCache.AppRecodeData.ClassAssignData;
            List<TANGEN_DAT> tangenDataList = hanamaruCache.AppRecodeData.InChargeTangenData;

            //クラスを回す
            foreach (CLASS_ASSIGN_DAT classDat in classDataList.Where(dat => dat.TEACHER_CD == nowTeacherCode))
            {
                //クラスごとにデータロックから学期リストを取得
                string dataLockSetting = hanamaruCache.AppConfigInfo.SETTING_DATALOCK(classDat.CLASS_CD);
                // GetDataLockList turns the class's lock setting into term entries with a lock
                // flag, and the filter below keeps only the unlocked ones.
                List<DataLockData> dataLockList = GetDataLockList(dataLockSetting);
                //ロックされてない学期を回す
                foreach (DataLockData gakkiDat in dataLockList.Where(dat =>
                {
                    // 学期制コードが3以外の場合は、ロックされていない学期をすべて対象とする
                    return(nowGakkiseiCd != (int)GAKKISEI_TYPE.GAKKI_TYPE_3)
                        ? !dat.IS_LOCK
                        // 学期制コードが3の場合は、ロックされておらず1～3学期のもののみ対象とする
                        : !dat.IS_LOCK && 1 <= dat.GAKKI_CD && dat.GAKKI_CD <= 3;
                }))
                {
                    //現在のクラスにおける入力可能科目一覧を取得
                    List<int> syubetuCdList = GetTeacherHandleKyoka(classDat);
                    //種別ごとにループ
                    foreach (int kyokaCd in syubetuCdList)
                    {
                        //タンゲンデータから合致する科目が無ければ次へ(「発表」の場合を想定)
                        foreach (TANGEN_DAT dat in tangenDataList.Where(tangen => tangen.GAKUNEN_CD == classDat.GAKUNEN_CD &&
                            tangen.GAKKI_CD == gakkiDat.GAKKI_CD &&
                            tangen.KYOKA_CD == kyokaCd && tangen.CLASS_CD == classDat.CLASS_CD))
                        {
                            // Each unit that matches grade, term, subject and class gives one
                            // candidate, with ExistsData and IsAbsenceProc false and IsDelete
                            // true.
                            SaitenFileNameData fileName = new SaitenFileNameData();
                            fileName.GakunenCd = classDat.GAKUNEN_CD;
                            fileName.ClassCd = dat.CLASS_CD;
                            fileName.ClassId = classDat.CLASS_ID;
                            fileName.GakkiCd = gakkiDat.GAKKI_CD;
                            fileName.KyokaCd = kyokaCd;
                            fileName.TangenCd = dat.TANGEN_CD;
                            fileName.TangenName = dat.TANGEN_NAME;
                            fileName.ExistsData = false;
                            fileName.IsAbsenceProc = false;
                            fileName.IsDelete = true;

                            string fixedFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constants.FixedSaitenFolderPath);
                            // The teacher's own SAITEN_FOLDER_PATH is used when it is non-empty;
                            // otherwise files are looked up in Constants.FixedSaitenFolderPath
                            // under the user's local application data folder.
                            string saitenFolderPath = !hanamaruCache.LoginInfo.TeacherData.SAITEN_FOLDER_PATH.Equals(String.Empty) ?
                                hanamaruCache.LoginInfo.TeacherData.SAITEN_FOLDER_PATH : fixedFolderPath;
                            // The file name is derived by GetFileName from the fields set above.
                            string fullPath = System.IO.Path.Combine(saitenFolderPath, fileName.GetFileName());

                            //ファイルが存在するなら追加
                            if (System.IO.File.Exists(fullPath))
                            {
                                // Only entries whose file is on disk are returned, so an empty
                                // list means that none of the candidate files exist.
                                result.Add(fileName);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 採点ファイルの値の読み取りを行います
        /// </summary>
        /// <param name="sheet">採点シート</param>
        /// <param name="setting">現在の選択データ</param>
        /// <param name="range">採点ファイルの成績範囲データ</param>
        /// <param name="saitenFile">採点ファイルの情報</param>
        public void SaveReadTokutenDataFromFile(ISheet sheet, CurrentSettingValues setting, MatrixRangeData range, SaitenFileNameData saitenFile)
        {
            // Any exception is logged and passed on to the caller. Because Complete is never
            // reached in that case, the transaction scope rolls back every write made inside it.
            try
            {
                // トランザクションスコープ内で登録処理を行う
                using(TransactionScope tran = new TransactionScope())
                {
                    // The context is opened inside the scope, so its work happens while the
                    // transaction is active; DisConnect runs after Complete on the success path.
                    ShukeiDataContext context = new ShukeiDataContext();
                    context.Connect(false);

                    // 児童数用変数
                    List<JIDO_DAT> jidoData = hanamaruCache.AppRecodeData.InChargeJidoData.Where(dat => dat.CLASS_CD == setting.ClassCd && dat.TENSYUTU == 0).ToList();

                    // 観点用変数
                    var kantenData = hanamaruCache.AppRecodeData.KantenData;

                    // システムデータ用変数
                    List<TANGEN_SYOSETUMON_DAT> dbTangenSyosetumonList = hanamaruCache.AppRecodeData.InChargeSyosetumonData.Where(dat => dat.CLASS_CD == setting.ClassCd).ToList();

                    // タンゲン型設問データ（システムデータ）リスト
                    List<TangenSetumonData> tangenSetumonDataList = GetTangenSyosetumonDataOfCache(dbTangenSyosetumonList, setting.TangenCd, kantenData);

                    // 児童得点リスト作成
                    List<JidoTokutenData> jidoTokutenList = CreateJidoTokutenDataList(setting, sheet, range, saitenFile);

                    // 児童リスト取得
                    List<JidoData> jidoList = GetJidoDataOfCache(jidoData);

                    // 欠席者補正学力ファイルの場合、インポート対象の児童得点リスト作成
                    if (saitenFile.IsAbsenceProc)
                    {
                        // These are the stored scores of the class's pupils, narrowed to the
                        // selected unit, and they are merged so that pupils who are not
                        // re-imported keep their saved marks. The file list is built before this
                        // point, while saitenFile.ImportTargetOfAbsence is still complete, because
                        // CombineAbsentJidoTokuten removes entries from it.
                        IEnumerable<JidoTokutenData> absentJidoTokutenList = inputMarubatuJidoLogic.GetJidoTokutenData(context, jidoList, setting).Where(dat => dat.TANGEN_CD == setting.TangenCd);
                        // 読み込んだ児童得点リストを複製する
                        var tempJidoTokutenList = jidoTokutenList.ToList();
                        // 登録済みの得点と欠席者の得点を結合した得点リストを作成する
                        jidoTokutenList = CombineAbsentJidoTokuten(absentJidoTokutenList, tempJidoTokutenList, setting, saitenFile);
                    }

                    // DB読み込み後のマルバツ一覧得点データ(GridViewで扱う形式)を作成する
                    DataTable tokuteiDataTable = inputMarubatuItiranLogic.CreateTokutenForGridData(jidoTokutenList, tangenSetumonDataList, jidoList, setting);

                    // 得点データ登録
                    if (inputMarubatuItiranLogic.SetTokutenData(context, jidoList, tokuteiDataTable, setting))
                    {
                        // 単元データ(システムデータ)リスト
                        List<TangenData> systemTangenList = GetTangenDataOfCache(hanamaruCache.AppRecodeData.InChargeTangenData, hanamaruCache.AppConfigInfo.GAKKISEI_CD);
                        // 単元データ(システムデータ)検索
                        TangenData entityTangenDat = setteiSyosetumonLogic.GetTangenOneData(systemTangenList, setting);

                        // 児童・得点データ(DB)削除
                        context.TOKUTEN_DAT.Delete<TOKUTEN_DAT>(setting.ClassCd, systemTangenList.FindAll(x => x.TANGEN_CD == entityTangenDat.TANGEN_CD));
                        // 観点用昨日更新の為に更新後の得点データとシステムの単元型設問データを引数に渡して確定する
                        inputMarubatuJidoLogic.SetTokutenSyomonToTensuData(context, kantenData, jidoList, jidoTokutenList, tangenSetumonDataList, entityTangenDat, setting);
                    }
                    else
                    {
                        // When SetTokutenData reports failure, the old scores are not deleted and
                        // the per-question data is not written.
                        throw new ApplicationException("得点データの登録に失敗しました。");
                    }

                    // キャッシュの上書き
                    hanamaruCache.AppRecodeData.TokutenData = inputMarubatuJidoLogic.GetCaheDataByClassOfTokuten(context, hanamaruCache.LeftNaviInfo.CLASS_CD);
                    // The cache is reloaded from the same context before Complete, for the class
                    // currently shown in LeftNaviInfo, so it reflects the rows written in this
                    // transaction.
                    hanamaruCache.AppRecodeData.TokutenSyosetumonData = inputMarubatuJidoLogic.GetCaheDataByClassOfTokutenSyosetumon(context, hanamaruCache.LeftNaviInfo.CLASS_CD);

                    // 成功ならコミット
                    tran.Complete();
                    // This point is reached only when every step succeeded; the scope commits when
                    // the using block ends.
                    context.DisConnect();
                }
            }
            catch (Exception e)
            {
                // Only the message and stack trace are logged, and the original exception is kept
                // as the inner exception of the one that is rethrown.
                LoggerWrap.Warning(e.Message, e.StackTrace);
                throw new ApplicationException("採点ファイルの得点の登録に失敗しました。", e);
            }
        }

        /// <summary>
        /// Excelファイルの情報取得
        /// </summary>
        /// <param name="sheet">Excelワークシート</param>
        /// <returns>Excelの成績範囲情報</returns>
        public MatrixRangeData GetReadRange(ISheet sheet)
        {
            // The sheet needs row labels down column 0 and question labels across row 0. For
            // example, a header in cell (0,0), "1".."5" in row 0 columns 1–5 with nothing after
            // them, "1","2","3" in rows 1–3 and "平均" in row 4 give FirstRow 1, LastRow 3,
            // FirstColumn 1 and LastColumn 5.
            MatrixRangeData result = new MatrixRangeData();
            string cellContent;
            int i = 0;
            int j = 0;

            // i は縦列の値（行番号用）、値を0で初期化。「平均」の行に達するまで行を進める
            while (!(cellContent = GetCellContent(sheet, i, 0)).Contains(LastContentRow))
            {
                // 成績範囲の開始行を記録
                if (cellContent.Equals(FirstContent))
                {
                    // If several column-0 cells read "1" before the end, the last one is kept as
                    // FirstRow.
                    result.FirstRow = i;
                }
                // 空白セルに達した場合はループを抜ける
                else if (String.IsNullOrEmpty(cellContent))
                {
                    // An empty column-0 cell also ends the block, so a gap between pupils cuts the
                    // range short. If cell (0,0) is empty, both scans stop at once and LastRow and
                    // LastColumn become -1.
                    break;
                }
                i++;
            }

            // j は横列の値（列名用）
            while (!String.IsNullOrEmpty(cellContent = GetCellContent(sheet, 0, j)))
            {
                // 成績範囲の列数を記録
                if (cellContent.Equals(FirstContent))
                {
                    result.FirstColumn = j;
                }
                // The column scan stops at the first empty cell in row 0, so LastColumn is the
                // last filled header column.
                j++;
            }

            // i と j を1ずつ引いて最終行と最終列として記録する
            result.LastRow = i = i - 1;
            // i and j point at the terminating row and column, which is why one is subtracted from
            // each.
            result.LastColumn = j = j - 1;

            return result;
        }

        /// <summary>
        /// 取り込まれた採点ファイルから児童得点リストを作成します
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="sheet"></param>
        /// <param name="range"></param>
        /// <returns></returns>
        private List<JidoTokutenData> CreateJidoTokutenDataList(CurrentSettingValues setting, ISheet sheet,
            MatrixRangeData range, SaitenFileNameData saitenFile)
        {
            List<JidoTokutenData> result = new List<JidoTokutenData>();

            // This is the full cached pupil list, and the class and transfer filters are applied
            // in each lookup below. The question definitions above come from all cached question
            // data for the selected unit, with no class filter.
            List<JIDO_DAT> jidoDataList = hanamaruCache.AppRecodeData.InChargeJidoData;

            // 既存のシステムデータ設問型の取得
            List<TangenSetumonData> tangenSetumonDataList = GetTangenSyosetumonDataOfCache(hanamaruCache.AppRecodeData.InChargeSyosetumonData, setting.TangenCd, hanamaruCache.AppRecodeData.KantenData);

            // 児童人数・設問文取得用カウンタ
            int jidoCount = 1; // 児童人数用カウンタ
            // This counts the attendance numbers that have no pupil; adding it to jidoCount makes
            // later rows map to the next existing number.
            int nullJidoCount = 0; // 児童が存在しなかった回数用カウンタ
            int tensyutuCount = 0; // 児童の中に得点出力する人がいた回数用カウンタ
            int setumonCount = 1; // 設問文取得用カウンタ

            // 児童の数だけループを実行する(行が一つ下がると1進む)
            for (int i = range.FirstRow; i <= range.LastRow; i++)
            {
                // tensyutuCount is reset on every row. Attendance numbers of TENSYUTU=1 pupils are
                // skipped like missing numbers, through nullJidoCount.
                tensyutuCount = 0;

                // データベース上の児童データ
                JIDO_DAT dbJidoDat = new JIDO_DAT();
                if (!saitenFile.IsAbsenceProc)
                {
                    dbJidoDat = jidoDataList.FirstOrDefault(dat =>
                    {
                        // Row k of the block (jidoCount = k) maps to attendance number k plus the
                        // gaps met so far. For numbers 1, 2 and 4, the third row first tries 3,
                        // finds nobody, and then retries as 4.
                        return dat.CLASS_CD == setting.ClassCd && dat.TENSYUTU != 1 && dat.SYUSSEKI_BANGO == jidoCount + tensyutuCount + nullJidoCount;
                    });
                }
                else
                {
                    // In absence mode the row index picks the pupil from
                    // saitenFile.ImportTargetOfAbsence by position, so block row 1 takes the first
                    // target, and that list's order must match the sheet's rows.
                    dbJidoDat = saitenFile.ImportTargetOfAbsence.ElementAt(i - 1);
                }

                // 児童がいなかった時の判定を行う
                if (dbJidoDat == null)
                {
                    nullJidoCount++;
                    // 以降の出席番号に該当する児童がいなければ終了する
                    if (!jidoDataList.Any(dat => dat.CLASS_CD == setting.ClassCd && dat.TENSYUTU != 1 && dat.SYUSSEKI_BANGO >= jidoCount + nullJidoCount))
                    {
                        // When no pupil has the next number or a later one, the remaining rows are
                        // ignored and the list built so far is returned.
                        break;
                    }
                    // 同じ行を次の出席番号で処理し直すため行番号を戻す
                    i--;
                    // Together with continue, this keeps the same sheet row without advancing
                    // jidoCount, so the next pass looks up the following attendance number.
                    continue;
                }

                // 設問文取得用の変数を初期化
                setumonCount = 1;

                // 成績範囲の列の数だけループ
                for (int j = range.FirstColumn; j <= range.LastColumn; j++)
                {
                    // セルの内容と、設問順に対応する設問の構成データを得る
                    string content = GetCellContent(sheet, i, j);
                    // Columns map to questions by position: FirstColumn is ORDERNO 1, the next
                    // column ORDERNO 2, and so on. Every column in the range needs a question with
                    // that order number.
                    TangenSetumonData tangenSetumonDat = tangenSetumonDataList.FirstOrDefault(dat => dat.ORDERNO == setumonCount);

                    JidoTokutenData result_dat = new JidoTokutenData();
                    // 設問のデータをセット
                    result_dat.TANGEN_CD = tangenSetumonDat.TANGEN_CD;
                    result_dat.KANTEN_CD = tangenSetumonDat.KANTEN_CD;
                    result_dat.ORDERNO = setumonCount;

                    // 児童データをセット
                    result_dat.JidoData.JIDO_CD = dbJidoDat.JIDO_CD;
                    result_dat.JidoData.CLASS_CD = dbJidoDat.CLASS_CD;

                    // データが欠席でない場合
                    if (!content.Equals(Constants.KESSEKI_KIGO))
                    {
                        // 記号から点数を変更
                        int? tokuten = inputMarubatuItiranLogic.ParseTokutenFromSymbol(content, tangenSetumonDat.HAITEN);
                        // ParseTokutenFromSymbol converts the mark using the question's HAITEN,
                        // and its nullable result is stored unchanged.
                        result_dat.TOKUTEN = tokuten;
                        result_dat.SYUKKETU = 0;
                    }
                    else
                    {
                        // 欠席フラグを立てる
                        result_dat.TOKUTEN = null;
                        // An absence mark stores no score and SYUKKETU 1; any other text,
                        // including an empty cell, goes through the symbol parser with SYUKKETU 0.
                        result_dat.SYUKKETU = 1;
                    }

                    result.Add(result_dat);

                    // 値をセットしたら次の設問へ進む
                    setumonCount++;
                }

                // 児童の値をセットしたら次の人へ進む
                jidoCount++;
            }

            // The list holds one entry per matched pupil and range column, grouped by pupil, with
            // each pupil's questions in column order.
            return result;
        }

        /// <summary>
        /// 欠席者取り込みの場合、児童得点リストと、欠席者の児童得点リストを結合する
        /// </summary>
        /// <param name="attendanceJidoTokuten">登録済みの児童得点リスト</param>
        /// <param name="absentJidoTokuten">採点ファイルから読み込んだ児童得点リスト</param>
        /// <param name="setting"></param>
        /// <param name="saitenFile"></param>
        /// <returns></returns>
        private List<JidoTokutenData> CombineAbsentJidoTokuten(IEnumerable<JidoTokutenData> attendanceJidoTokuten, List<JidoTokutenData> absentJidoTokuten, CurrentSettingValues setting, SaitenFileNameData saitenFile)
        {
            List<JidoTokutenData> result = new List<JidoTokutenData>();
            int attendanceCount = 0;
            // 児童を一人ずつループ
            int targetJidoCd = -1;
            // OrderBy is stable, so all entries of one pupil become adjacent and keep their
            // original order; the targetJidoCd tracking below depends on pupils arriving grouped
            // this way.
            attendanceJidoTokuten = attendanceJidoTokuten.OrderBy(dat => dat.JidoData.JIDO_CD);
            foreach (JidoTokutenData dat in attendanceJidoTokuten)
            {
                // 欠席者の児童である場合、
                if (saitenFile.ImportTargetOfAbsence.Select(target => target.JIDO_CD).Contains(dat.JidoData.JIDO_CD))
                {
                    // 読み込んだ得点リストに同じ番号があれば
                    int index = absentJidoTokuten.Select(tokuten => tokuten.JidoData.JIDO_CD).ToList().IndexOf(dat.JidoData.JIDO_CD);
                    // IndexOf finds the pupil's first remaining file entry. Removing that entry
                    // after use makes the next lookup for the same pupil return the pupil's next
                    // question, so file entries are used up in order.
                    if (index >= 0)
                    {
                        // 読み込んだ得点リストの得点を採用する
                        result.Add(absentJidoTokuten.ElementAt(index));
                        // パフォーマンス向上のために取り出した児童得点リストから除去
                        absentJidoTokuten.RemoveAt(index);
                    }
                    else
                    {
                        JidoTokutenData resultDat = new JidoTokutenData();
                        resultDat.TANGEN_CD = dat.TANGEN_CD;
                        resultDat.KANTEN_CD = dat.KANTEN_CD;
                        resultDat.ORDERNO = dat.ORDERNO;
                        resultDat.JidoData.JIDO_CD = dat.JidoData.JIDO_CD;
                        resultDat.JidoData.CLASS_CD = dat.JidoData.CLASS_CD;
                        // A target pupil with fewer file entries than stored entries gets a
                        // placeholder with no score for each extra question; SYUKKETU is not set
                        // here.
                        resultDat.TOKUTEN = null;
                        result.Add(resultDat);
                    }
                    if (targetJidoCd == -1)
                    {
                        targetJidoCd = dat.JidoData.JIDO_CD;
                    }
                    else if (targetJidoCd != dat.JidoData.JIDO_CD)
                    {
                        // When the next target pupil starts, the previous pupil is dropped from
                        // saitenFile.ImportTargetOfAbsence, which changes the caller's object and
                        // leaves the last target pupil in the list. Because pupils arrive sorted,
                        // a dropped pupil never comes up again, so the membership check above is
                        // unaffected.
                        saitenFile.ImportTargetOfAbsence = saitenFile.ImportTargetOfAbsence.Where(d => d.JIDO_CD != targetJidoCd).ToList();
                        targetJidoCd = dat.JidoData.JIDO_CD;
                    }
                }
                else
                {
                    // Pupils outside the targets keep their stored entry. attendanceCount is the
                    // position in the sorted sequence, so this is the same entry as dat.
                    result.Add(attendanceJidoTokuten.ElementAt(attendanceCount));
                }
                attendanceCount++;
            }
            // The result has one entry per stored entry, in pupil-code order; file entries for
            // pupils with no stored entries are left out.
            return result;
        }

        /// <summary>
        /// クラスの担当教科コードの一覧を取得するサブルーチン
        /// </summary>
        /// <returns>教科コードのリスト</returns>
        private List<int> GetTeacherHandleKyoka(CLASS_ASSIGN_DAT dat)
        {
            // とりあえず空のリストを用意
            List<int> entityList = new List<int>();
            // Subject codes run from 1 to 10, and the other class types get all ten.
            for (int i = 1; i <= 10; i++)
            {
                // クラス種別コードが0の場合は、教科フラグに値が設定されている教科のみ対象とする
                if (dat.CLASS_TYPE_CD == (byte)ClassType.SpecialTeacher)
                {
                    // IS_KYOKA_1 to IS_KYOKA_10 are read by name through reflection, so
                    // CLASS_ASSIGN_DAT must expose each of them as a byte? property.
                    PropertyInfo property = dat.GetType().GetProperty(string.Format("IS_KYOKA_{0}", i));
                    byte? isKyokaX = (byte?)property.GetValue(dat, null);

                    // 科目で絞り込む
                    if (isKyokaX != null)
                    {
                        // Any non-null value, including 0, marks the subject as handled.
                        entityList.Add(i);
                    }
                }
                // それ以外のクラス種別では、すべての教科をAddする
                else
                {
                    entityList.Add(i);
                }
            }

            return entityList;
        }

        /// <summary>
        /// 指定シート、列、行から内容を取り出すメソッド
        /// </summary>
        /// <param name="sheet">Excelのシート</param>
        /// <param name="rowNum">シート内での行番号</param>
        /// <param name="columnNum">シート内での列番号</param>
        /// <returns></returns>
        private string GetCellContent(ISheet sheet, int rowNum, int columnNum)
        {
            // A row or cell that the sheet does not have is returned as an empty string, which
            // callers treat as the end of a scan.
            IRow row = sheet.GetRow(rowNum);
            ICell cell;
            string result = String.Empty;

            if (row != null)
            {
                 cell = row.GetCell(columnNum);

                if(cell != null)
                {
                    // The text comes from the cell's ToString, so the comparisons with
                    // FirstContent and KESSEKI_KIGO are made on that text form.
                    result = cell.ToString();
                }
            }

            return result;
        }
    }
}
