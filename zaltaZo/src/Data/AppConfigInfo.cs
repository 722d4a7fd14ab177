/*
 * Answers setting queries from a list of CONFIG_INFO_DAT rows handed in through SetDataSource,
 * which must be called before any lookup member is read. Each lookup scans the list with
 * FirstOrDefault on TYPE_CD and KEY_NAME, adds the teacher, class or grade code for scoped
 * settings, and converts KEY_VALUE with a fixed default when no row matches. Nothing is cached, so
 * swapping the list changes the next answer. TransitionsPageName feeds GetTransitionsPageNameKey,
 * whose suffix completes the keys used by the two YOUROKU lookups. The subject lock list is kept
 * separately through SetKyokaLockSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Models;
using zaltaZo.Properties;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;

namespace zaltaZo.Data
{
    /// <summary>
    /// 通知表で設定されている情報を保持するクラス
    /// </summary>
    public class AppConfigInfo
    {
        /// <summary>
        /// データソース
        /// </summary>
        private List<CONFIG_INFO_DAT> dataSource;

        /// <summary>
        /// ソフトキーボードの入力モード
        /// </summary>
        private SOFTKEYBORD_INPUT_MODE softKeybordInputMode;

        /// <summary>
        /// プロパティ（SoftKeybordInputMode）
        /// </summary>
        public SOFTKEYBORD_INPUT_MODE SoftKeybordInputMode
        {
            // Plain backing-field property that is not read from the settings rows; it stays at
            // the enum value 0 until assigned.
            get { return softKeybordInputMode; }
            set { softKeybordInputMode = value; }
        }

        /// <summary>
        /// プロパティ（DB_VERSION）
        /// </summary>
        public int DB_VERSION
        {
            get
            {
                // Only DEFAULT-type rows are considered, and with no row the version reads as 0. A
                // non-numeric value makes int.Parse throw out of the getter, since nothing here
                // catches it. If SetDataSource was never called, dataSource is null and
                // FirstOrDefault throws ArgumentNullException; the same holds for every property
                // below that has no try block.
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                    q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.DEFAULT && q.KEY_NAME == "DB_VERSION");

                if (dat == null)
                {
                    return 0;
                }
                return int.Parse(dat.KEY_VALUE);
            }
        }

        /// <summary>
        /// プロパティ（学校名）
        /// </summary>
        public string GAKKO_NAME
        {
            get
            {
                // A missing name returns string.Empty rather than null. A row whose KEY_VALUE is
                // itself null still passes that null through.
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                    q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.DEFAULT && q.KEY_NAME == "GAKKO_NAME");

                if (dat == null)
                {
                    return string.Empty;
                }
                return dat.KEY_VALUE;
            }
        }

        /// <summary>
        /// プロパティ（学期制区分コード）
        /// </summary>
        public int GAKKISEI_CD
        {
            get
            {
                // The key here is "GAKKO_GAKKISEI_CD", not the "GAKKISEI_CD" key that
                // AppConfigData reads from its cache, so the two GAKKISEI_CD properties can return
                // different values. A missing row falls back to the literal 3.
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                    q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.DEFAULT && q.KEY_NAME == "GAKKO_GAKKISEI_CD");

                if (dat == null)
                {
                    return 3;
                }
                return int.Parse(dat.KEY_VALUE);
            }
        }

        /// <summary>
        /// プロパティ（評定算出の段階数）
        /// </summary>
        public int HYOTEI_STAGE_CD
        {
            get
            {
                // A missing row gives 3 stages. A malformed value throws from int.Parse, as in
                // DB_VERSION.
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                    q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.DEFAULT && q.KEY_NAME == "GAKKO_HYOTEI_STAGE_CD");

                if (dat == null)
                {
                    return 3;
                }
                return int.Parse(dat.KEY_VALUE);
            }
        }

        /// <summary>
        /// プロパティ（自動バックアップ）
        /// </summary>
        public bool IS_AUTO_BACKUP
        {
            get
            {
                // Only the exact string "1" turns auto backup on; "0", "true" or " 1" all read as
                // false.
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                    q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.DEFAULT && q.KEY_NAME == "BACKUP_AUTO_MODE");

                if (dat == null)
                {
                    return false;
                }
                return dat.KEY_VALUE == "1";
            }
        }

        /// <summary>
        /// プロパティ（BACKUP_PATH）
        /// </summary>
        public string BACKUP_PATH
        {
            get
            {
                // The default is a Backup folder beside the startup folder, one level up. For
                // example, a startup path of C:\App\bin becomes C:\App\Backup\ once GetFullPath
                // resolves the "..", and the trailing separator is kept.
                string defaultPath = Path.GetFullPath(Application.StartupPath + "\\..\\Backup\\");

                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                    q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.DEFAULT && q.KEY_NAME == "BACKUP_PATH");

                if (dat == null)
                {
                    return defaultPath;
                }

                // The configured path is used only if the directory exists at the moment of the
                // read. This check repeats on every access, so a folder that disappears switches
                // callers to the default path without any error.
                if (!Directory.Exists(dat.KEY_VALUE))
                {
                    return defaultPath;
                }

                return dat.KEY_VALUE;
            }
        }

        /// <summary>
        /// プロパティ（学年内管理番号表示）
        /// </summary>
        public bool IS_DISP_JIDO_KANRI_CD
        {
            get
            {
                CONFIG_INFO_DAT dat = dataSource.FirstOrDefault(
                    q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.DEFAULT && q.KEY_NAME == "IS_DISP_JIDO_KANRI_CD");

                // Same rule as IS_AUTO_BACKUP written as one expression: true only when a row
                // exists and its value is exactly "1".
                return dat != null && dat.KEY_VALUE == "1";
            }
        }

        /// <summary>
        /// プロパティ（管理職）
        /// </summary>
        public bool IS_ADMIN
        {
            // Returns true regardless of the settings rows or TEACHER_CD.
            get { return true; }
        }

        /// <summary>
        /// 先生コードを保持する。
        /// </summary>
        public int TEACHER_CD
        {
            // Nothing in this class reads this value; IS_LARGE_FONT_MODE takes its teacher code as
            // a parameter instead.
            get;
            set;
        }

        /// <summary>
        /// プロパティ（保護者用マスク）
        /// </summary>
        public bool IS_JIDO_MASK
        {
            get
            {
                try
                {
                    // Unlike the other flags, this one uses bool.Parse, so the stored value must
                    // be "True" or "False" in any letter case, and "1" throws FormatException. A
                    // missing row leaves dat null, so dat.KEY_VALUE throws NullReferenceException.
                    // Both cases are logged as warnings and return false, which means every read
                    // without a row writes a log entry.
                    CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                        q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.DEFAULT && q.KEY_NAME == "MASK_FLAG");
                    return bool.Parse(dat.KEY_VALUE);
                }
                catch (Exception ex)
                {
                    LoggerWrap.Warning(ex.Message, ex.StackTrace);
                    return false;
                }
            }
        }

        /// <summary>
        /// Starts as an empty list, so IsKyokaLockList is not null before SetKyokaLockSource is
        /// called. Passing null to that method makes the property return null.
        /// </summary>
        private List<KYOKA_LOCK_DAT> kyokaLockSource = new List<KYOKA_LOCK_DAT>();
        /// <summary>
        /// 教科ロック設定
        /// </summary>
        public List<KYOKA_LOCK_DAT> IsKyokaLockList
        {
            // Returns the stored list itself, so changes a caller makes to it are seen by every
            // later reader.
            get { return this.kyokaLockSource; }
        }

        /// <summary>
        /// 大きい文字で入力するモードを取得
        /// </summary>
        /// <param name="teacherCd">教師コード</param>
        /// <returns>true: 大きい文字で入力するモード</returns>
        public bool IS_LARGE_FONT_MODE(int teacherCd)
        {
            bool ret = false;
            try
            {
                // Teacher-scoped lookup that needs a TEACHER-type row for the given teacherCd. No
                // row, or any value other than "1", gives false. Exceptions such as an unset data
                // source are logged and also give false.
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                        q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.TEACHER &&
                             q.TEACHER_CD == teacherCd &&
                             q.KEY_NAME == "IS_LARGE_FONT_MODE");
                if (dat != null)
                {
                    ret = dat.KEY_VALUE == "1";
                }
            }
            catch(Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// 所見データロック設定値取得
        /// </summary>
        public string SETTING_DATALOCK(int classCd)
        {
            // The default is six comma-separated zeros. A stored value is returned as it is,
            // without checking its count or format, so the caller's parsing must cope with
            // whatever is stored.
            string ret = "0,0,0,0,0,0";
            try
            {
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                        q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.CLASS &&
                             q.CLASS_CD == classCd &&
                             q.KEY_NAME == "SETTING_DATALOCK");
                if (dat != null)
                {
                    ret = dat.KEY_VALUE;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// 元号分割取得
        /// </summary>
        public int GENGO_BUNKATU(int classCd)
        {
            // If int.Parse throws, the assignment never happens, so a malformed value also returns
            // the default 1 after the warning is logged.
            int ret = 1;
            try
            {
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                        q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.CLASS &&
                             q.CLASS_CD == classCd &&
                             q.KEY_NAME == "GENGO_BUNKATU");
                if (dat != null)
                {
                    ret = int.Parse(dat.KEY_VALUE);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// 自動評定
        /// </summary>
        public bool IS_AUTO_HYOTEI(int classCd)
        {
            // The stored value is parsed as an integer and compared with 1. For example, "1" gives
            // true, "2" gives false, and "abc" logs a FormatException and gives false.
            int ret = 0;
            try
            {
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                        q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.CLASS &&
                             q.CLASS_CD == classCd &&
                             q.KEY_NAME == "IS_AUTO_HYOTEI");
                if (dat != null)
                {
                    ret = int.Parse(dat.KEY_VALUE);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret == 1;
        }

        /// <summary>
        /// 要録の自動評定
        /// </summary>
        public bool IS_AUTO_HYOTEI_OF_YOUROKU(int classCd)
        {
            // Same as IS_AUTO_HYOTEI, but it reads the class row keyed IS_AUTO_HYOTEI_OF_YOUROKU.
            int ret = 0;
            try
            {
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                        q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.CLASS &&
                             q.CLASS_CD == classCd &&
                             q.KEY_NAME == "IS_AUTO_HYOTEI_OF_YOUROKU");
                if (dat != null)
                {
                    ret = int.Parse(dat.KEY_VALUE);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret == 1;
        }

        /// <summary>
        /// 都道府県を取得
        /// </summary>
        public string PREFECTURE
        {
            get
            {
                // Follows the GAKKO_NAME pattern: it reads a DEFAULT-type row and returns
                // string.Empty when the row is missing.
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                    q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.DEFAULT && q.KEY_NAME == "PREFECTURE");

                if (dat == null)
                {
                    return string.Empty;
                }
                return dat.KEY_VALUE;
            }
        }

        /// <summary>
        /// 市町村を取得
        /// </summary>
        public string CITY
        {
            get
            {
                // Same pattern as PREFECTURE, with the key "CITY".
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                    q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.DEFAULT && q.KEY_NAME == "CITY");

                if (dat == null)
                {
                    return string.Empty;
                }
                return dat.KEY_VALUE;
            }
        }

        /// <summary>
        /// Must be set before GetTransitionsPageNameKey or the YOUROKU lookups run, because a null
        /// value makes Contains throw.
        /// </summary>
        public string TransitionsPageName { get; set; }

        public string GetTransitionsPageNameKey()
        {
            string retPageName = string.Empty;
            // The substring tests run in order and the first hit wins. For example,
            // "HyokaKodoInput" gives "KODO", while a name matching none of the three gives an
            // empty string. A null name throws NullReferenceException to the caller; the YOUROKU
            // methods catch and log it.
            if (this.TransitionsPageName.Contains("HyokaGakusyu"))
            {
                retPageName = "GAKUSYU";
            }
            else if (this.TransitionsPageName.Contains("HyokaTokubetuKatudo"))
            {
                retPageName = "KATUDO";
            }
            else if (this.TransitionsPageName.Contains("HyokaKodo"))
            {
                retPageName = "KODO";
            }

            return retPageName;
        }

        /// <summary>
        ///  要録の算出方法
        /// </summary>
        public int GetYourokuHyokaCalcMode(int classCd)
        {
            // None.ModeNo is what gets returned when no row matches or when any exception is
            // caught, including a null TransitionsPageName.
            var retModeNo = YourokuHyokaModeEnum.None.ModeNo;
            try
            {
                var pageNameKey = this.GetTransitionsPageNameKey();
                // With TransitionsPageName "HyokaGakusyuPage", the key becomes
                // "YOUROKU_HYOKA_MODE_GAKUSYU". An unmatched page name gives
                // "YOUROKU_HYOKA_MODE_", which matches only a row stored under that exact key.
                string keyName = string.Format("YOUROKU_HYOKA_MODE_{0}", pageNameKey);

                // KEY_NAME.Equals is called on each row whose type and class already match, so
                // such a row with a null KEY_NAME throws NullReferenceException; the catch then
                // returns None.
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                        q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.CLASS &&
                             q.CLASS_CD == classCd &&
                             q.KEY_NAME.Equals(keyName));

                if (dat != null)
                {
                    // 設定ファイルの値がIntに変換できない場合、
                    // 仕様「デフォルトはＡ表記数」により検出方法はＡ表記数を返す
                    if (!int.TryParse(dat.KEY_VALUE, out retModeNo))
                    {
                        retModeNo = YourokuHyokaModeEnum.ACount.ModeNo;
                    }

                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return retModeNo;
        }

        /// <summary>
        ///  要録の自動評定の設定
        /// </summary>
        public bool GetIsAutoYourokuHyoka(int classCd)
        {
            var isAuto = false;
            try
            {
                var pageNameKey = this.GetTransitionsPageNameKey();
                // For a page name containing "HyokaTokubetuKatudo", the key becomes
                // "IS_AUTO_YOUROKU_HYOKA_KATUDO".
                string keyName = string.Format("IS_AUTO_YOUROKU_HYOKA_{0}", pageNameKey);
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                        q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.CLASS &&
                             q.CLASS_CD == classCd &&
                             q.KEY_NAME.Equals(keyName));

                if (dat != null)
                {
                    // Only "1" gives true. A null KEY_VALUE throws here, is logged, and leaves
                    // isAuto false.
                    isAuto = dat.KEY_VALUE.Equals("1");

                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return isAuto;
        }


        /// <summary>
        /// 評定表示設定（1：表示 0:非表示）
        /// </summary>
        /// <param name="gakunenCd">学年コード</param>
        /// <returns>表示設定</returns>
        public bool IS_DISP_HYOTEI(int gakunenCd)
        {
            // A missing row or an unparsable value leaves ret at 1, so the rating stays displayed.
            // Any stored number other than 1 hides it.
            int ret = 1;
            try
            {
                // This setting is per grade, matched on GAKUNEN_CD.
                CONFIG_INFO_DAT dat = this.dataSource.FirstOrDefault(
                        q => q.TYPE_CD == (int)CONFIG_INFO_TYPE.GAKUNEN &&
                             q.GAKUNEN_CD == gakunenCd &&
                             q.KEY_NAME == "IS_DISP_HYOTEI");
                if (dat != null)
                {
                    ret = int.Parse(dat.KEY_VALUE);
                }
            }
            catch(Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return ret == 1;
        }

        /// <summary>
        /// 設定値の保持
        /// </summary>
        public void SetDataSource(List<CONFIG_INFO_DAT> dataSource)
        {
            // Keeps the caller's list reference rather than a copy, so later edits to that list
            // change what every lookup returns.
            this.dataSource = dataSource;
        }

        /// <summary>
        /// 教科ロック設定値の保持
        /// </summary>
        public void SetKyokaLockSource(List<KYOKA_LOCK_DAT> dataSource)
        {
            // Replaces the lock list reference outright, discarding the initial empty list.
            this.kyokaLockSource = dataSource;
        }
    }
}
