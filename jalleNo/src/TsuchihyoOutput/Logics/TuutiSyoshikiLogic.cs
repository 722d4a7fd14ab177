/*
 * Manages the report format files (.rpx) and their per-grade XML settings under a report root. The
 * root is the user's report path or, when that is unset, the parent of the program folder.
 * GetReportRoot feeds every path: the reports\tuuti tree with a folder per grade and one per
 * semester below it, and the custom\settings and custom\dat folders that hold one XML file per
 * grade code. Settings writes and copies go through SaveXml, which creates the folder first and
 * turns any exception into a logged false. Copying between grades replaces the whole target grade
 * folder and then copies both settings files with their grade code rewritten. Backups zip the
 * whole reports\tuuti tree into a timestamped file, and rotation keeps the newest ones by name
 * order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using jalleNo.Common.Logics;
using jalleNo.TsuchihyoInput.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoOutput.Logics;
using static zaltaZo.Common.Utils.Win32API;

namespace jalleNo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// 通知表_書式 BLロジック
    /// 通知表書式ファイル(.rpx)は reports\tuuti\学年\学期 に、書式の設定は reports\custom\dat、
    /// 表示項目の設定は reports\custom\settings に、学年ごとのファイルとして置きます。
    /// </summary>
    public class TuutiSyoshikiLogic : BaseLogic, ITuutiSyoshikiLogic
    {
        /// <summary>学年の範囲</summary>
        private const int MinGakunen = 1;
        private const int MaxGakunen = 6;
        /// <summary>通知表書式ファイルの拡張子</summary>
        private const string RpxPattern = "*.rpx";
        /// <summary>書式ファイルのバックアップ名の頭</summary>
        private const string BackupPrefix = "reports_";

        #region フォルダとファイル

        /// <summary>利用者のレポートフォルダ (未設定ならプログラムのフォルダ)</summary>
        private string GetReportRoot()
        {
            string userPath = Util.GetUserReportPath();
            // Path.GetDirectoryName of the startup path gives the folder above the program folder,
            // not the program folder itself; the template path in GetFileNameOfRpxTemplate uses
            // Application.StartupPath directly instead.
            return string.IsNullOrEmpty(userPath) ? Path.GetDirectoryName(Application.StartupPath) : userPath;
        }

        /// <summary>通知表書式ファイルの基準フォルダ</summary>
        public string GetBasePathOfReports()
        {
            return Path.Combine(GetReportRoot(), "reports", "tuuti");
        }

        /// <summary>表示項目の設定フォルダ</summary>
        public string GetCustomSettingOfReports()
        {
            return Path.Combine(GetReportRoot(), "reports", "custom", "settings");
        }

        /// <summary>書式の設定フォルダ</summary>
        public string GetDatSettingOfReports()
        {
            return Path.Combine(GetReportRoot(), "reports", "custom", "dat");
        }

        private string GetCustomSettingFile(int gakunenCd)
        {
            // For grade 3 this gives custom\settings\tuuti_syoshiki_items_3.xml; the grade code is
            // written without padding.
            return Path.Combine(GetCustomSettingOfReports(), string.Format("tuuti_syoshiki_items_{0}.xml", gakunenCd));
        }

        private string GetDatSettingFile(int gakunenCd)
        {
            return Path.Combine(GetDatSettingOfReports(), string.Format("tuuti_syoshiki_{0}.xml", gakunenCd));
        }

        private string GetGakunenDirectory(int gakunenCd)
        {
            // For grade 3 this gives reports\tuuti\3; the semester folders that hold the .rpx
            // files sit below it.
            return Path.Combine(GetBasePathOfReports(), gakunenCd.ToString());
        }

        private bool HasReportFiles(string directory)
        {
            // The existence check comes first because Directory.GetFiles throws on a missing
            // folder. The search includes subfolders, so one .rpx file in any semester folder is
            // enough to return true.
            return Directory.Exists(directory) && Directory.GetFiles(directory, RpxPattern, SearchOption.AllDirectories).Any();
        }

        /// <summary>書式ファイルのテンプレート (プログラムの reports\template)</summary>
        public string GetFileNameOfRpxTemplate(int no, int gakkiCd, CurrentSettingValues setting)
        {
            // The number is padded to two digits, so no = 3 gives template\tuuti03.rpx under the
            // program folder.
            return Path.Combine(Application.StartupPath, "reports", "template", string.Format("tuuti{0:00}.rpx", no));
        }

        /// <summary>学年・学期の書式ファイルの保存先 (ページ番号順の名前)</summary>
        public string GetFullPathOfSaveFile(int pageNo, int gakkiCd, TuutiSyoshikiData tuutiData, CurrentSettingValues setting)
        {
            // The page number is padded to two digits, so page 2 is saved as page02.rpx in the
            // folder for the current grade and the given semester.
            return Path.Combine(TuutiSidoLogic.GetTuutiReportDirectory(GetReportRoot(), setting.GakunenCd, gakkiCd), string.Format("page{0:00}.rpx", pageNo));
        }

        /// <summary>書式を作る学期。学期ごと(GAKKI)は学期制の学期、全学期共通は年間も含めた全部。</summary>
        public List<GakkiData> GetGakkiDataOfTuutiSyoshiki(CurrentSettingValues setting)
        {
            return GetGakkiDataByGakkisei((GAKKISEI_TYPE)setting.GakkiseiCd, true);
        }

        public bool CreateReportsBaseDirectory()
        {
            Directory.CreateDirectory(GetBasePathOfReports());
            // CreateDirectory throws on failure rather than returning a status, so a false here is
            // unlikely; errors reach the caller as exceptions.
            return Directory.Exists(GetBasePathOfReports());
        }

        public bool CreateReportsGakkiAndGakunenDirectory(TuutiSyoshikiData tuutiData, CurrentSettingValues setting)
        {
            // With the per-semester format only the currently selected semester gets a folder; any
            // other format creates a folder for every semester in the list.
            var gakkis = tuutiData.FormatType == TUUTI_SHOSHIKI_FORMAT_TYPE.GAKKI
                ? GetGakkiDataOfTuutiSyoshiki(setting).Where(q => q.GAKKI_CD == setting.GakkiCd).ToList()
                : GetGakkiDataOfTuutiSyoshiki(setting);
            foreach (var gakki in gakkis)
            {
                Directory.CreateDirectory(TuutiSidoLogic.GetTuutiReportDirectory(GetReportRoot(), setting.GakunenCd, gakki.GAKKI_CD));
            }
            // Always returns true; a folder that cannot be created shows up as an exception from
            // CreateDirectory.
            return true;
        }

        public bool IsExsistReportFiles(TuutiSyoshikiData tuutiData, CurrentSettingValues setting)
        {
            // Checks the folder of every semester in the list for the current grade. tuutiData is
            // not consulted, so the format type does not narrow the check.
            return GetGakkiDataOfTuutiSyoshiki(setting)
                .Any(q => HasReportFiles(TuutiSidoLogic.GetTuutiReportDirectory(GetReportRoot(), setting.GakunenCd, q.GAKKI_CD)));
        }

        public bool IsExsistReportFilesForExport(CurrentSettingValues setting)
        {
            // Searches the whole reports\tuuti tree, so a format file of any grade makes export
            // possible.
            return HasReportFiles(GetBasePathOfReports());
        }

        public bool RemoveTuutiSyoshikiReportsFiles(CurrentSettingValues setting)
        {
            try
            {
                string directory = GetGakunenDirectory(setting.GakunenCd);
                if (Directory.Exists(directory))
                {
                    // Only .rpx files are deleted. The grade and semester folders and both XML
                    // settings files stay.
                    foreach (var file in Directory.GetFiles(directory, RpxPattern, SearchOption.AllDirectories))
                    {
                        File.Delete(file);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                // Stops at the first failing delete. Files already deleted stay deleted.
                return false;
            }
        }

        #endregion

        #region 書式の設定

        public List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            return new HyokaGakusyuItiranLogic().GetKyokaHasKantenData(xelm, kyokaData, kantenData, setting, false);
        }

        /// <summary>
        /// 表示項目(欄の表示と外国語活動・総合・特別活動の項目)を学年の設定ファイルに書きます。
        /// </summary>
        public bool CreateTuutiSyoshikiCustomSettindDataXml(TuutiSyoshikiData tuutiData, CurrentSettingValues setting)
        {
            // Each bool list becomes item elements numbered from 1: [true, false] gives no=1
            // enable=1 and no=2 enable=0. A null list writes an empty element.
            Func<string, List<bool>, XElement> items = (name, values) =>
                new XElement(name, (values ?? new List<bool>()).Select((v, i) => new XElement("item", new XAttribute("no", i + 1), new XAttribute("enable", v ? 1 : 0))));
            var xml = new XElement("tuuti_syoshiki_items",
                new XAttribute("gakunencd", setting.GakunenCd),
                new XElement("gakusyu", tuutiData.IsDispGakusyuField ? 1 : 0),
                new XElement("kodo", tuutiData.IsDispKodoField ? 1 : 0),
                new XElement("doutoku", tuutiData.IsDispDoutokuField ? 1 : 0),
                new XElement("gaikokugo", tuutiData.IsDispGaikokugoKatudoField ? 1 : 0),
                new XElement("sogo", tuutiData.IsDispSogoGakusyuJikanField ? 1 : 0),
                new XElement("tokubetu", tuutiData.IsDispTokubetuKatudoField ? 1 : 0),
                new XElement("sogosyoken", tuutiData.IsDispSogoSyokenField ? 1 : 0),
                new XElement("syukketu", tuutiData.IsDispSyukketuField ? 1 : 0),
                items("gaikokugo_items", tuutiData.GaikokugoKatudoItems),
                items("sogo_items", tuutiData.SogoGakusyuKantenItems),
                items("tokubetu_items", tuutiData.TokubetuKatudoKantenItems));
            // xml.Save overwrites any existing settings file for this grade.
            return SaveXml(xml, GetCustomSettingFile(setting.GakunenCd));
        }

        /// <summary>
        /// 書式の設定(用紙・学期ごとか・評価の表し方・出欠の月/学期)を学年の設定ファイルに書きます。
        /// </summary>
        public bool CreateTuutiSyoshikiSettingDataXML(TuutiSyoshikiData tuutiData, CurrentSettingValues setting)
        {
            // Enums are stored as their integer values, so saved files keep their meaning only
            // while each enum member keeps its number.
            var xml = new XElement("tuuti_syoshiki",
                new XAttribute("gakunencd", setting.GakunenCd),
                new XElement("paper_size", (int)tuutiData.PaperSize),
                new XElement("format_type", (int)tuutiData.FormatType),
                new XElement("output_type", (int)tuutiData.OutputType),
                new XElement("gakusyu_disp", (int)tuutiData.GakusyuDispType),
                new XElement("gakusyu_hyoka_disp", (int)tuutiData.GakusyuHyokaDispType),
                new XElement("gakusyu_hyotei", tuutiData.IsOutputGakusyuHyotei ? 1 : 0),
                new XElement("kodo_disp", (int)tuutiData.KodoDispType),
                new XElement("kodo_hyoka_disp", (int)tuutiData.KodoHyokaDispType),
                new XElement("syukketu_disp", (int)tuutiData.DispMonthOrGakki));
            return SaveXml(xml, GetDatSettingFile(setting.GakunenCd));
        }

        private bool SaveXml(XElement xml, string path)
        {
            try
            {
                // Creating the folder first lets the very first save succeed when the custom
                // folders do not exist yet.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                xml.Save(path);
                return true;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return false;
            }
        }

        public void SetDispItemsToSettingDataXml(RptTuutiSyoshikiSettingData setteingData)
        {
            CreateTuutiSyoshikiCustomSettindDataXml(setteingData.TuutiSyoshikiData, setteingData.SettingData);
        }

        /// <summary>見開き(A3・B4 に２ページ)の書式か</summary>
        public bool IsMirroredPageLayout(TuutiSyoshikiData tuutiSyosshikiData)
        {
            // A3 and B4 are the two sizes treated as a two-page spread; A4 is handled by
            // IsA4PaperSize.
            return tuutiSyosshikiData.PaperSize == TUUTI_SHOSHIKI_PAPER_SIZE.A3SIZE || tuutiSyosshikiData.PaperSize == TUUTI_SHOSHIKI_PAPER_SIZE.B4SIZE;
        }

        public bool IsA4PaperSize(TuutiSyoshikiData tuutiSyosshikiData)
        {
            return tuutiSyosshikiData.PaperSize == TUUTI_SHOSHIKI_PAPER_SIZE.A4SIZE;
        }

        #endregion

        #region 他学年からのコピー

        /// <summary>
        /// 指定の学年へコピーできる書式を持つ学年。下の学年から近い順、次に上の学年。無ければ 0。
        /// </summary>
        public int GetGakunenOfEnableTuutiSyoshikiCopy(int copyFromGakunenCd)
        {
            // For grade 4 the lower grades come first, nearest first (3, 2, 1), then the higher
            // grades (5, 6). For grade 1 the first range is empty and the order is 2 to 6. A code
            // below MinGakunen makes the first count negative, and Enumerable.Range throws.
            var candidates = Enumerable.Range(MinGakunen, copyFromGakunenCd - MinGakunen).Reverse()
                .Concat(Enumerable.Range(copyFromGakunenCd + 1, Math.Max(0, MaxGakunen - copyFromGakunenCd)));
            foreach (int gakunen in candidates)
            {
                if (HasReportFiles(GetGakunenDirectory(gakunen)))
                {
                    return gakunen;
                }
            }
            // 0 means no grade has format files; IsCanCopyTuutiSyoshikiFile depends on this by
            // testing for a value above 0.
            return 0;
        }

        public bool IsCanCopyTuutiSyoshikiFile(CurrentSettingValues setting)
        {
            return GetGakunenOfEnableTuutiSyoshikiCopy(setting.GakunenCd) > 0;
        }

        public bool IsCanTuutiSyoshikiCopyToOtherGakunen()
        {
            // The second argument of Enumerable.Range is a count, so with MinGakunen 1 and
            // MaxGakunen 6 this checks grades 1 to 6.
            return Enumerable.Range(MinGakunen, MaxGakunen).Any(q => HasReportFiles(GetGakunenDirectory(q)));
        }

        public string GetGakunenTextValue(int gakunenCd)
        {
            // Each ASCII digit is shifted from '0' to the full-width '０', so 3 becomes "３年" and 12
            // becomes "１２年". The invariant culture keeps the digits plain ASCII before the shift.
            return gakunenCd.ToString(CultureInfo.InvariantCulture).Aggregate(string.Empty, (s, c) => s + (char)(c - '0' + '０')) + "年";
        }

        public List<GakunenData> GetTuutiSyoshikiCopyToGakunenData(CurrentSettingValues setting)
        {
            // Lists every grade from 1 to 6 except the current one as a copy target.
            return Enumerable.Range(MinGakunen, MaxGakunen)
                             .Where(q => q != setting.GakunenCd)
                             .Select(q => new GakunenData(q, GetGakunenTextValue(q)))
                             .ToList();
        }

        /// <summary>
        /// コピー元学年の書式ファイルで、コピー先学年の書式ファイルを置き換え、設定ファイルもコピーします。
        /// </summary>
        public bool CopyTuutiSyoshikiFileAndSettingData(int copyFromGakunenCd, int copyToGakunenCd, CurrentSettingValues setting)
        {
            try
            {
                string from = GetGakunenDirectory(copyFromGakunenCd);
                string to = GetGakunenDirectory(copyToGakunenCd);
                // A missing source folder returns false before anything at the target is touched.
                if (!Directory.Exists(from))
                {
                    return false;
                }
                if (Directory.Exists(to))
                {
                    // The target grade folder is removed completely first, so no file of the old
                    // target format survives next to the copied ones.
                    Directory.Delete(to, true);
                }
                Util.CopyDirectory(from, to, true);
                // The && means the dat settings file is not copied when the custom settings copy
                // returns false.
                return CopyCustomSettingFileData(copyFromGakunenCd, copyToGakunenCd)
                    && CopyDatSettingFileData(copyFromGakunenCd, copyToGakunenCd);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                return false;
            }
        }

        public bool CopyCustomSettingFileData(int copyFromGakunenCd, int copyToGakunenCd)
        {
            return CopySettingFile(GetCustomSettingFile(copyFromGakunenCd), GetCustomSettingFile(copyToGakunenCd), copyToGakunenCd);
        }

        public bool CopyDatSettingFileData(int copyFromGakunenCd, int copyToGakunenCd)
        {
            return CopySettingFile(GetDatSettingFile(copyFromGakunenCd), GetDatSettingFile(copyToGakunenCd), copyToGakunenCd);
        }

        /// <summary>
        /// 学年の設定ファイルをコピーし、学年コードをコピー先にします。コピー元が無ければ何もせず true。
        /// </summary>
        private bool CopySettingFile(string from, string to, int toGakunenCd)
        {
            try
            {
                if (!File.Exists(from))
                {
                    // A missing source settings file counts as success, and any existing target
                    // file is left as it is.
                    return true;
                }
                var xml = XElement.Load(from);
                // The grade code attribute is rewritten so the copied file names its new grade, as
                // the files written by the create methods do.
                xml.SetAttributeValue("gakunencd", toGakunenCd);
                return SaveXml(xml, to);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return false;
            }
        }

        #endregion

        #region バックアップ

        private string GetBackupDirectory()
        {
            return Path.Combine(GetReportRoot(), "backup");
        }

        /// <summary>
        /// 書式ファイルのフォルダを、日時の付いた zip にバックアップします。
        /// </summary>
        public ResultEnumStatus BackupReportsFile()
        {
            try
            {
                if (!Directory.Exists(GetBasePathOfReports()))
                {
                    // When there is no reports\tuuti folder there is nothing to back up, and this
                    // counts as success.
                    return ResultEnumStatus.ProcessingSuccess;
                }
                Directory.CreateDirectory(GetBackupDirectory());
                // The timestamp has a fixed width of 17 digits, from year down to milliseconds, so
                // ordinal name order matches creation order, which RotateBackUpFile depends on.
                string zipPath = Path.Combine(GetBackupDirectory(), BackupPrefix + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".zip");
                ZipLib.ZipCompressFolder(GetBasePathOfReports(), zipPath);
                // Success is judged only by whether the zip file exists after compression.
                return File.Exists(zipPath) ? ResultEnumStatus.ProcessingSuccess : ResultEnumStatus.CreatingBackupFileFailed;
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                return ResultEnumStatus.CreatingBackupFileFailed;
            }
        }

        /// <summary>
        /// 書式ファイルのバックアップを新しい順に rotate 個残し、古いものを消します。
        /// </summary>
        public void RotateBackUpFile(int rotate)
        {
            if (!Directory.Exists(GetBackupDirectory()))
            {
                return;
            }
            // Newest first by name, then everything after the first rotate files is deleted. For
            // example, rotate 3 with five backups deletes the two oldest. A negative rotate is
            // treated as 0 and deletes all of them.
            var olds = Directory.GetFiles(GetBackupDirectory(), BackupPrefix + "*.zip")
                                .OrderByDescending(q => Path.GetFileName(q), StringComparer.Ordinal)
                                .Skip(Math.Max(0, rotate));
            foreach (var file in olds)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    // A file that cannot be deleted is logged, and the loop goes on with the
                    // others.
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                }
            }
        }

        #endregion
    }
}
