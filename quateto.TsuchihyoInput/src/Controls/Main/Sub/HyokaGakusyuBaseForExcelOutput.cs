/*
 * Exports a class's learning-record evaluations in one of four forms chosen in a conversion
 * dialog: a C4th workbook, one Shift_JIS CSV per subject, a custom Excel template picked from a
 * settings XML, or a plain grid export to a workbook. ExcelOutPutForKoumuRenkei is the entry
 * point. It loads the saved subject and symbol settings, shows the dialog, and routes to
 * OutputForC4th, OutputForCsv, the custom-template path or OutputForExcel. Afterwards it writes
 * the edited dialog settings back to XML. The output methods read the protected data lists,
 * _dtGakusyuData and UgdExcel directly rather than taking them as arguments, so these must be
 * filled before an export starts. The runtime type name switches both the settings location and
 * the term code to Constants.GakkiCdYouroku.
 */
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using quateto.Common.Controls.Main;
using zaltaZo.Data.Entities;
using quateto.TsuchihyoInput.Forms;
using quateto.TsuchihyoInput.Logics;
using zaltaZo.TsuchihyoInput.Logics;
using System.Windows.Forms;
using System.IO;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Enums;

namespace quateto.TsuchihyoInput.Controls.Main.Sub
{
    /// <summary>
    /// 学習の記録（エクセル出力）の基底クラス
    /// </summary>
    public class HyokaGakusyuBaseForExcelOutput : SubHasGridBase
    {
        /// <summary>
        /// Relative path of the custom-template settings file; ExcelOutPutForKoumuRenkei joins it
        /// to the user report folder, and only this class or derived types can set it.
        /// </summary>
        public string SettingXmlPath { get; protected set; }
        /// <summary>
        /// Folder value handed to readCustomExcelExportXml on every lookup attempt in
        /// LoadConfigFromXml.
        /// </summary>
        public string SettingFolderPath { get; protected set; }

        public const string Title = "学習の記録";
        public const string ErrorMsg = "ファイルとして保存できませんでした\n同名のファイルが既に開かれている可能性があります";
        public const string ErrorMsgForOutputC4th = "出力可能な教科が見つかりませんでした。\n設定を確認し再度実行してください。";
        public const string CustomExcelOutputErrorMsg = "汎用Excelファイルの出力に失敗しました。";
        public const string CSVCaution1 = "＊＊評価は半角のABC、評定は半角の321で入力してください";
        public const string CSVCaution2 = "＊＊評価の「評価なし」（ブラウザではバックスラッシュで表示）は半角の/（スラッシュ）で入力してください。(またこの注釈部分の上３行は削除しないでください)";
        public const string StudentNumber = "出席番号";
        public const string Evaluation = "評定";
        /// <summary>
        /// Padding appended to each of the three note lines written at the top of every CSV.
        /// </summary>
        public const string EightCommas = ",,,,,,,,";
        public const string Comma = ",";
        public const string Slash = "/";
        public const string Hyphen = "-";
        /// <summary>
        /// "0" is the all-grades / all-terms wildcard used by the fallback lookups in
        /// LoadConfigFromXml.
        /// </summary>
        public const string AllGradesCd = "0";
        public const string AllSemestersCd = "0";
        /// <summary>
        /// KANTEN_CD value that marks a subject's 評定 row in _jidoHyokaHanteiData, as opposed to the
        /// per-viewpoint rows.
        /// </summary>
        public const int HyoteisKantenCode = 9;
        /// <summary>
        /// Fixed number of viewpoint columns per CSV row; subjects with fewer viewpoints get blank
        /// columns, and any viewpoint beyond the fourth is not written.
        /// </summary>
        public const int MaxOutputKanten = 4;
        public const int HyoteiValueIndex = 7;
        /// <summary>
        /// Positions in ExportC4thLogic.ConvertHyokaSymbolData read by OutputForCsv, so that list
        /// must hold the A, B and C symbols in this order.
        /// </summary>
        public const int ASymbolIndex = 0;
        public const int BSymbolIndex = 1;
        public const int CSymbolIndex = 2;
        

        public HyokaGakusyuBaseForExcelOutput()
        {
            
        }


        /// <summary>
        /// Evaluation data consumed by the grid, custom-template and CSV exports; they are read as
        /// they stand, so they must be loaded before an export starts.
        /// </summary>
        protected List<HyokakijyunData> _hyokaKijyunData { get; set; }
        protected List<JidoTokutenData> _jidoTotatudoData { get; set; }
        protected List<JidoTokutenData> _jidoKanitaiData { get; set; }
        protected List<JidoTokutenData> _jidoHyokaHanteiData { get; set; }
        protected List<HyoteikijyunData> _hyoteiKijyunData { get; set; }
        /// <summary>
        /// Grid that OutputForC4th and OutputForExcel bind and export; OutputForC4th(DataTable,
        /// ...) points it at ugdLeftDL.
        /// </summary>
        protected UltraGrid UgdExcel { get; set; }
        protected HyokaGakusyuItiranLogic HyokaGakusyuItiranLogic { get; set; }
        /// <summary>
        /// Source table for the C4th workbook; OutputForExcel calls AcceptChanges on it, so it must
        /// not be null there.
        /// </summary>
        protected DataTable _dtGakusyuData { get; set; }
        /// <summary>
        /// Subjects with their viewpoints; it decides which checked subjects can actually be output
        /// and supplies viewpoint names and codes.
        /// </summary>
        protected List<KyokaHasKantenData> _kyokaHasKantenData { get; set; }

        /// <summary>
        /// 外部システム連携向けExcel出力
        /// </summary>
        protected void ExcelOutPutForKoumuRenkei()
        {
            //対象ファイル名。
            string saveFileName = string.Format("{0}_{1}", _quatetoCache.LeftNaviInfo.CLASS_NAME, "学習の記録");
            //出力対象情報が無い場合（すべて出力しないにチェック付加）エラーメッセージ
            string mNoCheckoutKyokaErrorMsg = string.Format("{0}{1}{2}", "出力可能な教科が見つかりませんでした。", Environment.NewLine, "設定を確認し再度実行してください。");
            // Runs the whole export: reads the saved dialog settings, offers to save pending
            // edits, shows the dialog and, on OK, writes the chosen format to the selected path.
            // GetCallerClass returns the runtime type name, so the branch below depends on which
            // derived screen this object is.
            string callerClass = this.GetCallerClass();
            string xmlPath;

            //要録一覧からの出力時、保存パスが違う可能性があるため物理名が異なる。
            if (callerClass != null && callerClass == "HyokaGakusyuYourokuItiran")
            {
                // The cast throws if the logic object is not a HyokaGakusyuYourokuItiranLogic, so
                // this branch needs that screen to have created one.
                HyokaGakusyuYourokuItiranLogic ylogic = (HyokaGakusyuYourokuItiranLogic)HyokaGakusyuItiranLogic;
                xmlPath = ylogic.GetXMLPathOfExcelOutputItemSetting("setting_excelout.xml");
                // The term code is overwritten in the current settings, the shared cache and every
                // viewpoint record. All later lookups by GAKKI_CD in this export therefore use the
                // cumulative-record term, and the cache keeps that value afterwards.
                _CurrentSettingValues.GakkiCd = Constants.GakkiCdYouroku;
                _quatetoCache.LeftNaviInfo.GAKKI_CD = Constants.GakkiCdYouroku;
                _quatetoCache.LeftNaviInfo.GAKKI_NAME = "要録";
                _kyokaHasKantenData.ToList().ForEach(kyoka => kyoka.KantenData.ToList().ForEach(kanten => kanten.GAKKI_CD = Constants.GakkiCdYouroku));
                
            }
            else
            {
                xmlPath = HyokaGakusyuItiranLogic.GetXMLPathOfExcelOutputItemSetting("setting_excelout.xml");
            }
             
            // Kanten text alignment is set to default on the column properties that the logic
            // object carries into every output below.
            ExportC4thLogic c4thLogic = new ExportC4thLogic();
            C4thColumnProperties cp = new C4thColumnProperties();
            cp.Kanten.TextHAlign = InfragisticsHAlign.Default;
            c4thLogic.ColProp = cp;
            //出力対象教科・記号の取得
            XElement xelmExcelSettei = HyokaGakusyuItiranLogic.GetSettingXML(xmlPath);
            // The saved XML supplies both the evaluation symbols and the subject list with its
            // output checks; the dialog starts from these values.
            List<HyokaSymbolData> hyokaSymbolData = c4thLogic.GetExcelHyokaSymbolDataXML(xelmExcelSettei, _CurrentSettingValues);
            List<KyokaData> kyokaData = c4thLogic.GetC4thExcelKyokaDataXML(xelmExcelSettei, GetCacheOfKyokaMaster, _CurrentSettingValues);

            #region CSVエクセル出力表示設定
            // The dialog is filled before it is shown, and its choices are read back from it after
            // OK.
            FrmC4thExcelConvert dialog = new FrmC4thExcelConvert();
            dialog.SetDataOfExcelKyoka(kyokaData);
            dialog.SetDataOfExcelSymbol(hyokaSymbolData);
            dialog.Init(_CurrentSettingValues.GakunenCd);
            dialog.saveFileName = saveFileName;
            #endregion

            #region 指導要録カスタムExcelパス取得
            string settingXmlPath = null;
            //ユーザー.docsパスの取得
            string userReportPath = Util.GetUserReportPath();
            //コモンドキュメントパスが無い場合
            if (userReportPath == null)
            {
                //Appパスを取得
                userReportPath = Path.GetDirectoryName(Application.StartupPath);
            }
            #endregion
            //編集中フラグのある場合、ダイアログ表示前に設定保存処理を行う。
            if (this.IsEdit && this.ShowYesNoMessage("データが変更されております。保存しますか？"))
            {
                // Pending grid edits are saved before the dialog opens so the export reads stored
                // values; declining leaves them unsaved, but the export still runs.
                this.SaveData();
            }
            //ダイアログ表示ＯＫの時
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The same target path is a file path for workbook outputs and a folder for
                    // the CSV output, which writes several files into it.
                    string targetPath = dialog.saveTargetPath;
                    string deleteFlag = string.Empty;
                    c4thLogic.ConvertHyokaSymbolData = dialog.GetHyokaSymbolData();
                    c4thLogic.ConvertKyokaData = dialog.GetGridDataOfC4thKyokaData();
                    // Subject codes the user left checked. An empty list stops the export with the
                    // no-subject message. This return, like the one below, happens inside the try,
                    // so finally still closes the dialog but the settings save after it is
                    // skipped.
                    var checkoutKyoka = c4thLogic.ConvertKyokaData.Where(q => q.IsOutput).Select(q => q.KYOKA_CD).ToList();
  
                    if (checkoutKyoka.Count == 0)
                    {
                        ShowNotifyErrorMessage(mNoCheckoutKyokaErrorMsg);
                        return;
                    }

                    // The custom template settings are optional. A missing file, or one that fails
                    // to load or parse, leaves settingXmlPath null. A null path sends the
                    // non-C4th, non-CSV choice to the plain grid export in OutputForExcel.
                    settingXmlPath = Path.Combine(userReportPath, SettingXmlPath);
                    if (File.Exists(settingXmlPath))
                    {
                        try
                        {
                            settingXmlPath = this.LoadConfigFromXml(c4thLogic, settingXmlPath, ref deleteFlag);
                        }
                        catch (Exception)
                        {
                            LoggerWrap.Error("設定ファイルのフォーマットが不正です。");
                            settingXmlPath = null;
                        }
                    }
                    else
                    {
                        LoggerWrap.Error("設定ファイルがありません。");
                        settingXmlPath = null;
                    }

                    //教科チェック数
                    int checkCount = _kyokaHasKantenData.Aggregate(0, (count, kyoka) =>
                    {
                        // Counts checked subjects that this screen also has viewpoint data for.
                        // For example, checked codes {1, 2, 5} against loaded subjects {1, 2, 3}
                        // give 2, so a checked subject without viewpoint data does not count.
                        count += checkoutKyoka.Where(q => q.Equals(kyoka.KYOKA_CD)).ToList().Count;
                        return count;
                    });

                    // The behaviour-record screen is exempt from this check and continues even
                    // when none of the checked subjects exist in _kyokaHasKantenData.
                    if (!GetCallerClass().Equals("HyokaKodoYourokuItiran") && checkCount == 0)
                    {
                        ShowNotifyErrorMessage(mNoCheckoutKyokaErrorMsg);
                        return;
                    }

                    // C4TH and CSV pick their format directly. Any other type uses a matched
                    // custom template if one was found, otherwise the plain grid workbook.
                    if (dialog.saveExcelType == FrmC4thExcelConvert.SAVE_C4TH_EXCEL_TYPE.C4TH)
                    {
                        try
                        {
                            //登録済みの評価を取得するため、呼び出し元で取得した値を突っ込む
                            this.OutputForC4th(c4thLogic, targetPath);
                        }
                        catch (Exception ex)
                        {
                            // Any failure here is reported with the shared file-save message,
                            // prefixed by the format name.
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            ShowNotifyErrorMessage(String.Format("Excel{0}", ErrorMsg));
                        }
                    }
                    else if (dialog.saveExcelType == FrmC4thExcelConvert.SAVE_C4TH_EXCEL_TYPE.CSV)
                    {
                        try
                        {
                            this.OutputForCsv(c4thLogic, targetPath);
                        }
                        catch (Exception ex)
                        {
                            LoggerWrap.Warning(ex.Message, ex.StackTrace);
                            ShowNotifyErrorMessage(String.Format("CSV{0}", ErrorMsg));
                        }
                    }
                    else if (settingXmlPath != null)
                    {
                        // The map handed to the template is built from all the loaded evaluation
                        // lists together with the user's subject choices.
                        Dictionary<string, string> map =
                            HyokaGakusyuItiranLogic.CreateDataMapForCustomExcelExport(
                                _CurrentSettingValues,
                                GetCacheOfJidoData,
                                c4thLogic.ConvertKyokaData,
                                _kyokaHasKantenData,         //教科・観点情報
                                _jidoTotatudoData,             //児童別達成度情報
                                _jidoKanitaiData,             //児童別観点情報
                                _jidoHyokaHanteiData,         //児童別評価判定情報
                                _hyokaKijyunData            //評価基準
                                );

                        // OutputCustomExcelFile reports failure through its return value rather
                        // than an exception. deleteFlag, filled by LoadConfigFromXml from the
                        // matched entry, decides whether the written file then gets the
                        // EditCustomExcel pass with the student list.
                        if (!c4thLogic.OutputCustomExcelFile(settingXmlPath, map, targetPath))
                        {
                            ShowNotifyErrorMessage(CustomExcelOutputErrorMsg);
                        }
                        else if (deleteFlag.Equals("0"))
                        {
                            List<JidoData> cacheOfJidoData = GetCacheOfJidoData;
                            c4thLogic.EditCustomExcel(targetPath, cacheOfJidoData);
                        }
                    }
                    else
                    {
                        //登録済みの評価を取得するため、呼び出し元で取得した値を突っ込む
                        try
                        {
                            // The dialog grid data is read again here rather than reusing
                            // ConvertKyokaData. Only IOException is handled locally; other
                            // exceptions reach the outer catch, which logs a warning without
                            // showing a message.
                            this.OutputForExcel(c4thLogic, targetPath, checkoutKyoka, dialog.GetGridDataOfC4thKyokaData());
                        }
                        catch (IOException ex)
                        {
                            LoggerWrap.Error(ex.Message, ex.StackTrace);
                            ShowNotifyErrorMessage(String.Format("Excel{0}", ErrorMsg));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Anything the branches did not handle is only logged; the user sees no
                    // message.
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
                finally
                {
                    // The dialog is closed whether or not the export succeeded; RemakeXElement
                    // below still reads its data after this.
                    dialog.Close();
                }

                //一度でも編集したらファイルを作成
                if (dialog.IsValueEdit() || !File.Exists(xmlPath))
                {
                    //フォルダーが無かったら作成する
                    if (!Directory.Exists(xmlPath))
                    {
                        // Settings are written back when the user changed anything in the dialog
                        // or no settings file exists yet. The test passes the file path itself to
                        // Directory.Exists, and CreateDirectory makes the containing folder, doing
                        // nothing if it already exists.
                        Directory.CreateDirectory(Path.GetDirectoryName(xmlPath));
                    }
                    // The edited subject checks and symbols are merged into the element loaded
                    // earlier and then saved; a save failure is only logged and does not affect
                    // the file already exported.
                    xelmExcelSettei = RemakeXElement(dialog, c4thLogic, xelmExcelSettei);
                    try
                    {
                        this.SaveXmlData(xelmExcelSettei, xmlPath, false);
                    }
                    catch (Exception ex)
                    {
                        LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// C4thExcel形式出力。
        /// </summary>
        /// <param name="dataTable">出力対象情報</param>
        /// <param name="kyokaHasKantenData">教科・観点情報</param>
        /// <param name="colProp">カラムプロパティ</param>
        protected void OutputForC4th(
            DataTable dataTable,
            List<KyokaHasKantenData> kyokaHasKantenData,
            C4thColumnProperties colProp
            )
        {
            // Plain C4th export from a table. It asks for a file name, defaulting to the desktop
            // and .xls, stores the inputs in the shared fields, then delegates to the virtual
            // overload. Cancelling the save dialog gives a null name and ends without output.
            try
            {
                string saveFileName = string.Format("{0}_{1}", _quatetoCache.LeftNaviInfo.CLASS_NAME, this.TitleName);

                //対象ファイル名
                string fileName = "";
                fileName = Util.GetSaveFileName(
                    Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                    saveFileName,
                    ".xls", "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル(*.*)|*.*");

                //対象ファイルが未入力の場合
                if (fileName == null)
                {
                    return;
                }

                // These assignments replace what the screen held in _dtGakusyuData and
                // _kyokaHasKantenData, so later exports on this object use the new values.
                this._dtGakusyuData = dataTable;
                this._kyokaHasKantenData = kyokaHasKantenData;
                UgdExcel = this.ugdLeftDL;
                ExportC4thLogic c4thLogic = new ExportC4thLogic();
                c4thLogic.ColProp = colProp;
                // The conversion lists are empty because no conversion dialog runs on this path;
                // CreateC4thWorkBook gets its data from the fields instead.
                c4thLogic.ConvertKyokaData = new List<KyokaData>();
                var convertHyokaSymbol = new List<HyokaSymbolData>();
                c4thLogic.ConvertHyokaSymbolData = convertHyokaSymbol;
                OutputForC4th(c4thLogic, fileName);
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, and any failure is shown as the no-subject
                // message.
                LoggerWrap.Error(ex.StackTrace);

                ShowNotifyErrorMessage(ErrorMsgForOutputC4th);
            }
        }

        /// <summary>
        /// C4th形式出力
        /// </summary>
        /// <param name="targetPath">対象パス</param>
        /// <param name="c4thLogic">Excel出力のロジック</param>
        protected virtual void OutputForC4th(ExportC4thLogic c4thLogic, string targetPath)
        {

            // Builds the C4th workbook at targetPath from the grid, the exporter, the student
            // cache, the subject data and the source table. The class id is refreshed first
            // because the workbook logic receives _CurrentSettingValues. IOException gets the
            // file-in-use message and any other exception the no-subject message, so in this
            // version no error from the try reaches the caller.
            try
            {
                _CurrentSettingValues.ClassId = GetClassId;
                c4thLogic.myGrid = UgdExcel;
                c4thLogic.CreateC4thWorkBook(
                    targetPath,
                    this.ugeExcelExport,
                    GetCacheOfJidoData,
                    _kyokaHasKantenData,
                    _dtGakusyuData,
                    _CurrentSettingValues);

            }
            catch (IOException e)
            {
                LoggerWrap.Error(e.StackTrace);
                ShowNotifyErrorMessage(ErrorMsg);
            }
            catch (Exception e)
            {
                LoggerWrap.Error(e.StackTrace);
                ShowNotifyErrorMessage(ErrorMsgForOutputC4th);
            }
        }

        /// <summary>
        /// CSV形式出力
        /// </summary>
        /// <param name="targetPath">対象パス</param>
        /// <param name="c4thLogic">Excel出力のロジック</param>
        protected void OutputForCsv(ExportC4thLogic c4thLogic, string targetPath)
        {
            // Writes one CSV per checked subject that also has viewpoint data, into targetPath as
            // a folder, overwriting an existing file of the same name. Each file is Shift_JIS and
            // starts with the three note lines, then a header row, then one row per student in
            // GetCacheOfJidoData. Columns are: student number, four viewpoints, 評定, and the
            // student number again.
            Encoding encoding = Encoding.GetEncoding("Shift_JIS");
            var convertKyoka = c4thLogic.ConvertKyokaData.Where(q => q.IsOutput).Where(q => _kyokaHasKantenData.Select(cd => cd.KYOKA_CD).Contains(q.KYOKA_CD));
    
            //出力データ
            List<string> writeStrings = new List<string>();
            //1行あたりデータリスト
            List<string> records = new List<string>();
            //CSV管理者用の注意書き
            writeStrings.Add(string.Format("{0}{1}", CSVCaution1, EightCommas));
            // The blank third line completes the three-line note block that CSVCaution2 refers to.
            writeStrings.Add(string.Format("{0}{1}", CSVCaution2, EightCommas));
            writeStrings.Add(EightCommas);
            foreach (KyokaData subject in convertKyoka)
            {
                // First cannot fail here, because convertKyoka was filtered to codes present in
                // _kyokaHasKantenData.
                var subKantenData = _kyokaHasKantenData.Where(q => q.KYOKA_CD == subject.KYOKA_CD).First();
                string fileName =
                    string.Format("{0}_{1}_{2}.csv",
                    _quatetoCache.LeftNaviInfo.CLASS_NAME, _quatetoCache.LeftNaviInfo.GAKKI_NAME, subject.KYOKA_C4TH_NAME);
                // File names follow class_term_subject.csv; for class 1組, term 1学期 and subject 国語
                // the file is 1組_1学期_国語.csv.
                string savePath = Path.Combine(targetPath, fileName);

                using (StreamWriter sw = new StreamWriter(savePath, false, encoding))
                {
                    //注意書きの出力
                    sw.WriteLine(string.Join(Environment.NewLine, writeStrings.ToArray()));
                    sw.Flush();

                    //ヘッダー部の作成
                    records.Add(StudentNumber);
                    //観点部の４要素分ループ
                    for (int i = 0; i < MaxOutputKanten; i++)
                    {
                        //表示中数と教科が持っている観点数が同じ、もしくは教科の観点が少ない場合空白出力
                        if (subKantenData.KantenData.Count > i)
                        {
                            // Line breaks inside viewpoint names are removed so each name stays on
                            // the header line.
                            records.Add(subKantenData.KantenData[i].KANTEN_NAME.Replace("\n", string.Empty).Replace("\r", string.Empty));
                        }
                        else
                        {
                            records.Add(string.Empty);
                        }
                    }

                    records.Add(Evaluation);
                    records.Add(StudentNumber);

                    //出力
                    sw.WriteLine(string.Join(Comma, records.ToArray()));
                    sw.Flush();
                    // The same records list is reused for every row and every subject file, so it
                    // is cleared after each write to start the next row empty.
                    records.Clear();

                    //児童別データ用ループ
                    foreach (JidoData studentData in GetCacheOfJidoData)
                    {
                        //出席番号部
                        records.Add(studentData.SYUSSEKI_BANGO.ToString());
                        JidoTokutenData kantenHyokaData = null;
                        //観点部の４要素分ループ
                        for (int i = 0; i < MaxOutputKanten; i++)
                        {
                            //表示中数と教科が持っている観点数が同じ、もしくは教科の観点が少ない場合空白出力
                            if (subKantenData.KantenData.Count > i)
                            {
                                //観点の評価が存在しないデータ不整合対応
                                kantenHyokaData = HyokaGakusyuItiranLogic.GetKantenHyokaData(
                                                        _jidoHyokaHanteiData,
                                                        studentData.JIDO_CD,
                                                        _quatetoCache.LeftNaviInfo.GAKKI_CD,
                                                        subKantenData.KYOKA_CD,
                                                        subKantenData.KantenData[i]);
                                //観点の評価が無い場合
                                if (kantenHyokaData == null)
                                {
                                    records.Add(string.Empty);
                                    // A missing evaluation gives a blank cell; continue moves to
                                    // the next viewpoint without reaching the switch.
                                    continue;
                                }
                                // Levels map to cells: 3 to the A symbol, 2 to B and 1 to C, all
                                // taken from the dialog's symbol list; 4 to "/", 5 to "-", and
                                // anything else is blank. With symbols A, B, C, levels 3 and 1 and
                                // no data for the other two viewpoints, the cells read A,C,,.
                                switch (kantenHyokaData.HYOKA)
                                {
                                    //水準がBマイナス
                                    case 4:     //B-
                                        records.Add(Slash);
                                        break;
                                    //水準がCプラス
                                    case 5:     //C+
                                        records.Add(Hyphen);
                                        break;
                                    //水準がC
                                    case 1:      //C
                                        // Indexes 0 to 2 of ConvertHyokaSymbolData must exist here
                                        // or this throws; the caller's catch turns that into the
                                        // CSV save message.
                                        records.Add(c4thLogic.ConvertHyokaSymbolData[CSymbolIndex].symbolValue);
                                        break;
                                    //水準がB
                                    case 2:     //B
                                        records.Add(c4thLogic.ConvertHyokaSymbolData[BSymbolIndex].symbolValue);
                                        break;
                                    //水準がA
                                    case 3:     //A
                                        records.Add(c4thLogic.ConvertHyokaSymbolData[ASymbolIndex].symbolValue);
                                        break;
                                    //水準値なし
                                    default:
                                        records.Add(string.Empty);
                                        break;
                                }
                            }
                            else
                            {
                                records.Add(string.Empty);
                            }
                        }

                        //評定部
                        var hyoteiData = _jidoHyokaHanteiData.Where(q => q.GAKKI_CD == _quatetoCache.LeftNaviInfo.GAKKI_CD 
                                         && q.JidoData.CLASS_CD == _quatetoCache.LeftNaviInfo.CLASS_CD 
                                         && q.JidoData.JIDO_CD == studentData.JIDO_CD 
                                         && q.KYOKA_CD == subKantenData.KYOKA_CD);

                        // The 評定 row is the one with KANTEN_CD 9 for this student, subject, class
                        // and term. If none exists, an empty record takes its place, so the HYOKA
                        // check below decides the cell.
                        var jidoTokutenData = hyoteiData.Where(q => q.KANTEN_CD == HyoteisKantenCode).FirstOrDefault() ?? new JidoTokutenData();

                        if (jidoTokutenData.HYOKA != null)
                        {
                            //評定が不能（-1）の場合は無効記号を出力
                            string result = (jidoTokutenData.HYOKA > -1) ? jidoTokutenData.HYOKA.ToString()
                                                               : (jidoTokutenData.HYOKA == -1) ? Constants.REPORT_INVALID_SIGN
                                                                                               : Constants.REPORT_INVALID_SIGN2 ;
                            // Non-negative grades are written as numbers, -1 becomes
                            // Constants.REPORT_INVALID_SIGN, and any value below -1 becomes
                            // REPORT_INVALID_SIGN2; for example 3 gives "3", 0 gives "0" and -2
                            // gives the second sign.
                            records.Add(result);
                        }
                        else
                        {
                            records.Add(string.Empty);
                        }

                        //出席番号部
                        records.Add(studentData.SYUSSEKI_BANGO.ToString());

                        //出力
                        sw.WriteLine(string.Join(Comma, records.ToArray()));
                        // Each row is flushed as it is written; the using block closes the file
                        // after the last student.
                        sw.Flush();
                        records.Clear();
                    }
                }
            }
        }
    

        /// <summary>
        /// 登録しているExcelテンプレートを出力
        /// </summary>
        /// <param name="c4thLogic">Excel出力のロジック</param>
        /// <param name="targetPath">対象パス</param>
        /// <param name="checkoutKyoka">出力可能教科</param>
        /// <param name="c4thKyoka">ユーザー修正済教科情報</param>
        protected void OutputForExcel(
                        ExportC4thLogic c4thLogic,
                        string targetPath,
                        List<int> checkoutKyoka,
                        List<KyokaData> c4thKyoka
            )
        {
            //初期化しとく
            UgdExcel.DisplayLayout.ResetBands();
            // Rebuilds the export grid from scratch. Bands are reset, band 0 is switched to column
            // layout and given columns, and the grid is bound to a freshly built judgement table.
            // The workbook is written only when targetPath is not null; otherwise the grid is just
            // prepared.
            UltraGridBand gridBand = UgdExcel.DisplayLayout.Bands[0];
            gridBand.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

            HyokaGakusyuItiranLogic.AddDataColumnExcel(gridBand, null, false, false, _kyokaHasKantenData, c4thKyoka, _CurrentSettingValues);
            // Pending changes on the source table are committed before the judgement table is
            // built.
            _dtGakusyuData.AcceptChanges();
            DataTable dtHantei = HyokaGakusyuItiranLogic.CreateHanteiForExcelGridData(
                                _kyokaHasKantenData,
                                _jidoTotatudoData,
                                _jidoKanitaiData,
                                _jidoHyokaHanteiData,
                                _hyokaKijyunData,
                                GetCacheOfJidoData,
                                _CurrentSettingValues,
                                checkoutKyoka
                    );

            // The table goes through ToConvertHyokaSymbol before it is bound, so the grid shows
            // and exports whatever that call leaves in it.
            c4thLogic.ToConvertHyokaSymbol(dtHantei);

            this.UgdExcel.DataSource = new BindingSource(dtHantei, null);
            //出力先が指定されている場合
            if (targetPath != null)
            {
                Workbook workbook = new Workbook();
                // The grid is exported starting one row down in the first column. A failure
                // writing the file reaches the caller, which reports IOException as the
                // file-in-use message.
                ugeExcelExport.Export(UgdExcel, workbook, 1, 0);
                workbook.Save(targetPath);
            }
        }

        /// <summary>
        /// xmlファイルから、設定情報を呼ぶ。
        /// </summary>
        /// <param name="c4thLogic">カスタムExcel出力</param>
        /// <param name="settingXmlPath">設定パス　</param>
        /// <param name="deleteFlag">データ出力形式</param>
        /// <returns>パス</returns> 
        protected string LoadConfigFromXml(
            ExportC4thLogic c4thLogic,
            string settingXmlPath,
            ref string deleteFlag
            )
        {
            // Finds the custom template for the current grade and term, trying the most specific
            // entry first and widening with the "0" wildcards. For grade 3, term 2 the lookups are
            // (3,2), (3,0), (0,2) and (0,0); the first non-null path wins, and null means no entry
            // matched. deleteFlag goes by reference to each attempt. XElement.Load throws on a
            // missing or malformed file, and ExcelOutPutForKoumuRenkei catches that.
            XElement xelmTotalSettei = XElement.Load(settingXmlPath);
            string xmlSettingPath = null;

            //カレントの学年・学期が学年設定・学期設定で同時に使用されるものが存在するか確認
            xmlSettingPath = c4thLogic.readCustomExcelExportXml(xelmTotalSettei, _CurrentSettingValues.GakunenCd.ToString(), _CurrentSettingValues.GakkiCd.ToString(), this.SettingFolderPath, ref deleteFlag);

            if (xmlSettingPath == null)
            {
                xmlSettingPath = c4thLogic.readCustomExcelExportXml(xelmTotalSettei, _CurrentSettingValues.GakunenCd.ToString(), AllSemestersCd, this.SettingFolderPath, ref deleteFlag);
            }

            if (xmlSettingPath == null)
            {
                xmlSettingPath = c4thLogic.readCustomExcelExportXml(xelmTotalSettei, AllGradesCd, _CurrentSettingValues.GakkiCd.ToString(), this.SettingFolderPath, ref deleteFlag);
            }
            if (xmlSettingPath == null)
            {
                xmlSettingPath = c4thLogic.readCustomExcelExportXml(xelmTotalSettei, AllGradesCd, AllSemestersCd, this.SettingFolderPath, ref deleteFlag);

            }

            return xmlSettingPath;
        }

        /// <summary>
        /// 呼び出し元のクラス名取得
        /// </summary>
        /// <returns>呼び出し元のクラス名</returns>
        private string GetCallerClass()
        {
            // Returns the runtime type name of this instance, that is, the concrete derived screen
            // rather than the method's caller; it never returns null.
            return this.GetType().Name;
        }

        /// <summary>
        /// XMLを作りなおす。
        /// </summary>
        /// <param name="xelmExcelSettei">XElement</param>
        /// <returns>XElement</returns>
        protected virtual XElement RemakeXElement(FrmC4thExcelConvert dialog, ExportC4thLogic logic, XElement xelmExcelSettei)
        {
            // Reads the current subject grid and symbol choices back from the dialog and passes
            // them, with the current settings, to SetC4thKyokaAndSymbolDataXML. The same element
            // is returned, so the result is whatever that call leaves in xelmExcelSettei; derived
            // screens may override this.
            List<KyokaData> gridDataOfC4thKyokaData = dialog.GetGridDataOfC4thKyokaData();
            List<HyokaSymbolData> hyokaSymbol = dialog.GetHyokaSymbolData();

            logic.SetC4thKyokaAndSymbolDataXML(xelmExcelSettei, gridDataOfC4thKyokaData, hyokaSymbol, _CurrentSettingValues);

            return xelmExcelSettei;
        }

        /// <summary>
        /// 後始末
        /// </summary>
        /// <param name="disposing">Disposeの時（終了時）はtrue</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when disposing is true and it was created;
            // the base control is always disposed afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container for designer components, created by InitializeComponent.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

    }
}
