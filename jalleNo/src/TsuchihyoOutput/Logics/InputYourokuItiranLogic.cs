/*
 * Imports student-record data from Excel workbooks into per-child YourokuItiranDataOfJido objects
 * and flattens the result into report-card cache data. GetExcelFiles opens the workbooks,
 * ValidateFileFormat and ValidateFutureData check them, and SetJidoMatchingData links children to
 * workbook rows by name. Matching must run before InputYourokuItiran, because the LinkStatus and
 * LinkJidoList it sets decide in GetGakunenToInput which years are read at all. Only a Connected
 * child gets any years, and only years below the current year held in hanamaruCache. Each sheet
 * reader gets the original child object, and its result is merged into a copy on which those years
 * were first cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using zaltaZo.Common.Utils;
using zaltaZo.TsuchihyoOutput.Logics;

using jalleNo.Common.Logics;
using jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData;

using System.IO;

using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet;
using zaltaZo.Common.Extensions;
using jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.DoutokuGaikokuSogoSheet;
using jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.KodoTokubetuSheet;

namespace jalleNo.TsuchihyoOutput.Logics
{
    public class InputYourokuItiranLogic : BaseLogic, IInputYourokuItiranLogic
    {
        /// <summary>
        /// エクセルを直接読み込み、出力時の情報を入力する
        /// </summary>
        /// <param name="hanamaruJidoList">読み込み対象の児童データ</param>
        /// <param name="dest">読み込み結果の児童データ</param>
        /// <returns></returns>
        public bool InputYourokuItiran(List<YourokuItiranDataOfJido> hanamaruJidoList, out List<zaltaZo.Data.Entities.YourokuItiranDataOfJido> dest)
        {
            IYourokuSheet[] sheets;

            // dest is created before the try block so that it is never null, even when false is
            // returned.
            dest = new List<YourokuItiranDataOfJido>();
            try
            {
                sheets = new IYourokuSheet[] { new MeiboSheet()
                                ,new GakusyuSheet()
                                ,new DoutokuGaikokuSogoSheet()
                                ,new KodoTokubetuSheet()};

                // The years are worked out for every child before any reading; a child that is not
                // Connected gets an empty list.
                hanamaruJidoList.ForEach(x => x.GakunenListToLoad = GetGakunenToInput(x));

                foreach (YourokuItiranDataOfJido hanamaruJido in hanamaruJidoList)
                {
                    // The copy is built from the original child, and ClearYouroku is called on it
                    // for each year about to be imported before any sheet result is merged in.
                    YourokuItiranDataOfJido sheetData = new YourokuItiranDataOfJido(hanamaruJido);

                    foreach (int gakunen in sheetData.GakunenListToLoad)
                    {
                        sheetData.ClearYouroku(gakunen);
                    }

                    foreach (IYourokuSheet sheet in sheets)
                    {

                        // Each sheet receives the original child, with its link and year list, not
                        // the copy being built.
                        var sheetResult = sheet.InputData(hanamaruJido);

                        sheetData = YourokuItiranDataOfJido.MergeYouroku(sheetData, sheetResult);
                    }

                    dest.Add(sheetData);
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the whole import: it is logged as a warning, false is
                // returned, and dest holds only the children finished before the failure.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 読み取ったファイルからExcelWrapのリストを取得し返すメソッド
        /// </summary>
        /// <param name="paths">Excelファイルのパスリスト</param>
        /// <returns>取得したExcelWrapリストのデータ</returns>
        public IEnumerable<ExcelWrap> GetExcelFiles(IEnumerable<string> paths)
        {
            // One wrapper is made for each path, in the given order; duplicate paths are not
            // merged.
            List<ExcelWrap> files = new List<ExcelWrap>();
            foreach (string path in paths)
            {
                ExcelWrap newExcel = new ExcelWrap(path, 0);
                files.Add(newExcel);
            }
            return files;
        }

        /// <summary>
        /// 帳票フォーマットの検証です
        /// </summary>
        /// <param name="files">読み込み対象となるExcelファイルリスト</param>
        /// <returns>検証結果</returns>
        public bool ValidateFileFormat(IEnumerable<ExcelWrap> files)
        {
            IYourokuSheet[] sheets = { new MeiboSheet()
                                    ,new GakusyuSheet()
                                    ,new DoutokuGaikokuSogoSheet()
                                    ,new KodoTokubetuSheet()};

            foreach (ExcelWrap file in files)
            {
                foreach (IYourokuSheet sheet in sheets)
                {
                    // One failing sheet in any file rejects the whole set at once; an empty file
                    // list returns true.
                    if (!sheet.HasLoadableHeadJido(file)
                        || !sheet.IsValidName(file))

                    {
                        //1つのシートだけNGでも総合的にNGに扱う
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 現在より未来のデータである場合、その帳票を使うことがは不可能。そのため、弾いておく
        /// </summary>
        /// <param name="files">インポート対象の児童が記在する帳票</param>
        /// <param name="outFiles">現在からみて、過去以前のデータである帳票</param>
        /// <returns>全て過去以前の帳票データであった場合、true、未来のデータを含んでいた場合、false</returns>
        public bool ValidateFutureData(IEnumerable<ExcelWrap> files, out List<ExcelWrap> outFiles)
        {
            //全てのexcelファイルが現在以前のデータであった場合のみ、true
            bool ret = true;
            outFiles = new List<ExcelWrap>();
            //まずは名簿から、未来のデータか否か調査
            foreach (ExcelWrap file in files)
            {
                bool isSuceed = true;
                MeiboSheet sheet = new MeiboSheet();
                // The years come only from the roster sheet.
                var gakunenList = sheet.LoadGakunenListFromExcel(file);

                foreach (int gakunen in gakunenList)
                {
                    //現在の学年コードが帳票の学年コード以下の場合、未来のデータだとして、弾く。
                    if (hanamaruCache.LeftNaviInfo.GAKUNEN_CD <= gakunen)
                    {
                        // A year equal to or above the current one marks the file as future data;
                        // for example, with current year 4, file years {1, 2, 4} reject the file,
                        // and ret stays false for the whole call.
                        ret = false;
                        isSuceed = false;
                    }
                }

                //ここまできて問題なければ、ファイルをリストに追加
                if (isSuceed)
                {
                    // outFiles still collects every file with only earlier years, so the caller
                    // can go on with it even when false is returned.
                    outFiles.Add(file);
                }
            }
            return ret;
        }
        /// <summary>
        /// 児童、Excelファイルを渡し、児童マッチング結果を含んだ児童データを作る
        /// </summary>
        /// <param name="files">マッチング用Excelデータ</param>
        /// <param name="hanamaruJidoList">インポートした児童データ</param>
        /// <returns></returns>
        public List<YourokuItiranDataOfJido> SetJidoMatchingData(IEnumerable<ExcelWrap> files, List<YourokuItiranDataOfJido> hanamaruJidoList)
        {
            // Each workbook's roster is read once here, not once for each child.
            List<LinkExcelData> excelFilesList = CreateExcelFileList(files);

            List<YourokuItiranDataOfJido> ret = new List<YourokuItiranDataOfJido>();

            //児童の要素回しだす
            foreach (YourokuItiranDataOfJido hanamaruJido in hanamaruJidoList)
            {

                //新しいデータを作成し、マッチング対象のExcelから児童を回収する
                YourokuItiranDataOfJido record = new YourokuItiranDataOfJido();

                //取り込みに成功したマッチング結果を回して、児童単位で対象データがあるか調べ、マージ
                bool isExistJidoHanaDuplicateName = hanamaruJidoList.Where(x => x.JidoName.RemoveEmpty().Equals(hanamaruJido.JidoName.RemoveEmpty())).Count() > 1;
                // Names are compared with RemoveEmpty applied to both sides, and every file adds
                // all of its same-name rows, so one child can collect links from several files.
                foreach (LinkExcelData excelFile in excelFilesList)
                {
                    //ここから1個の帳票
                    List<LinkJidoData> sameNameExcelJidoList = excelFile.ExcelJidoList.Where(x => x.JidoName.RemoveEmpty().Equals(hanamaruJido.JidoName.RemoveEmpty())).ToList();

                    //ここからは処理している1帳票単位での話になる。そのため、excelのJidoファイルを使いまわす場合が
                    //生じるため、引き継がないといけない。
                    sameNameExcelJidoList.ForEach(x => x.File = excelFile.File);
                    // Setting File on the matched rows lets later reading find the workbook that
                    // each link came from.
                    record.LinkJidoList.AddRange(sameNameExcelJidoList);

                }

                //リンク状態を設定
                if (isExistJidoHanaDuplicateName || record.LinkJidoList.Count > 1)
                {
                    // Duplicated if the name occurs more than once in the app list or more than
                    // one row matched; for example, one matching row in each of two files gives 2
                    // links and Duplicated.
                    record.LinkStatus = LinkStatus.Duplicated;
                }
                else if (record.LinkJidoList.Count == 1)
                {
                    // Exactly one link gives Connected, the only status that GetGakunenToInput
                    // accepts for importing.
                    record.LinkStatus = LinkStatus.Connected;
                }
                else
                {
                    // A child with no matching row stays unlinked, and no years are imported for
                    // it.
                    record.LinkStatus = LinkStatus.None;
                }

                //最後にリストへ
                ret.Add(YourokuItiranDataOfJido.MergeLink(hanamaruJido, record));
            }
            return ret;
        }

        /// <summary>
        /// 要録データ一覧のクラス別データから、通知表用のキャッシュデータを作成する。
        /// </summary>
        /// <param name="yourokuOfClass">要録データ一覧のクラス別データ</param>
        /// <returns>要録データ一覧データから作成された通知表キャッシュデータのインスタンス</returns>
        public TuutiCacheDataOfClass ConvertToTuutiCacheData(List<YourokuItiranDataOfJido> yourokuOfClass)
        {
            TuutiCacheDataOfClass tuutiCache = new TuutiCacheDataOfClass();
            // Every list is created up front, so each one is non-null even for an empty class.
            tuutiCache.CacheOfMeiboData = new List<MeiboData>();
            tuutiCache.CacheOfGakusyuData = new List<GAKUSYU_DAT>();
            tuutiCache.CacheOfDoutokuData = new List<DOUTOKU_DAT>();
            tuutiCache.CacheOfGaikokugoKatudoData = new List<GAIKOKUGO_KATUDO_DAT>();
            tuutiCache.CacheOfSogoGakusyuJikanData = new List<SOGO_GAKUSYU_JIKAN_DAT>();
            tuutiCache.CacheOfTokubetuKatudoData = new List<TOKUBETU_KATUDO_DAT>();
            tuutiCache.CacheOfKodoData = new List<KODO_DAT>();
            tuutiCache.CacheOfSogoSyokenData = new List<SOGO_SYOKEN_DAT>();
            tuutiCache.CacheOfSyukketuData = new List<SYUKKETU_DAT>();
            foreach (var ry in yourokuOfClass)
            {
                tuutiCache.CacheOfMeiboData.AddRange(ry.MeiboData);
                tuutiCache.CacheOfGakusyuData.AddRange(ry.GakusyuData);
                tuutiCache.CacheOfDoutokuData.AddRange(ry.DoutokuData);
                tuutiCache.CacheOfGaikokugoKatudoData.AddRange(ry.GaikokugoKatudoData);
                tuutiCache.CacheOfSogoGakusyuJikanData.AddRange(ry.SogoGakusyuJikanData);
                tuutiCache.CacheOfTokubetuKatudoData.AddRange(ry.TokubetuKatudoData);
                tuutiCache.CacheOfKodoData.AddRange(ry.KodoData);
                tuutiCache.CacheOfSogoSyokenData.AddRange(ry.SogoSyokenData);
                // カレント学期を全て出席扱いとなるため、カレント学期のデータを抽出せず、備考以外のデータすべてをコピー
                var syukketuDat = ry.SyukketuData.Where(x => x.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).ToList();
                // Records with the NENKAN term code are filtered out first; each remaining
                // attendance record has its term code set to the current term from hanamaruCache.
                syukketuDat.ForEach(y => y.GAKKI_CD = hanamaruCache.LeftNaviInfo.GAKKI_CD);
                // Only the filtered list is added, so note records stay out of the cache.
                tuutiCache.CacheOfSyukketuData.AddRange(syukketuDat);
            }
            return tuutiCache;
        }

        /// <summary>
        /// 児童マッチング用のリストを作成する。
        /// </summary>
        /// <param name="files">処理対象のファイル</param>
        /// <returns>マッチング用リストデータ</returns>
        private List<LinkExcelData> CreateExcelFileList(IEnumerable<ExcelWrap> files)
        {
            List<LinkExcelData> excelFileList = new List<LinkExcelData>();
            foreach (ExcelWrap file in files)
            {
                LinkExcelData newExcelFile = new LinkExcelData();
                MeiboSheet meibo = new MeiboSheet();

                newExcelFile.ExcelJidoList = new List<LinkJidoData>();
                // The years are loaded first because LoadJidoListFromExcel takes them as input.
                newExcelFile.GakunenList = meibo.LoadGakunenListFromExcel(file);
                newExcelFile.ExcelJidoList.AddRange(meibo.LoadJidoListFromExcel(file, newExcelFile.GakunenList));
                newExcelFile.File = file;
                excelFileList.Add(newExcelFile);
            }
            return excelFileList;
        }

        private List<int> GetGakunenToInput(YourokuItiranDataOfJido hanamaruJido)
        {
            List<int> gakunenToInput = new List<int>();
            // Returning an empty list here means InputYourokuItiran clears and reads nothing for
            // this child.
            if (hanamaruJido.MeiboData == null || hanamaruJido.LinkStatus != LinkStatus.Connected)
            {
                return gakunenToInput;
            }
            // Connected is set only when exactly one link exists, so this is that single link.
            var link = hanamaruJido.LinkJidoList.FirstOrDefault();

            foreach (MeiboData data in link.GakkyuList)
            {
                // Only years strictly below the current year are imported, the same boundary
                // ValidateFutureData uses to reject a file.
                if (data.GakunenCd < hanamaruCache.LeftNaviInfo.GAKUNEN_CD)
                {
                    gakunenToInput.Add(data.GakunenCd);
                }
            }

            return gakunenToInput;
        }
    }
}
