/*
 * Keeps one process-wide AppCache instance, built by the static constructor and reached through
 * GetInstance, which holds shared session state: navigation, login, configuration, wizard and
 * record data, plus public flags for printing, validation, login and paging. The private
 * constructor fills every entity with a new default object, so callers can read them without null
 * checks. SeDbBasePath works out the database folder once and stores it in BaseDbPath, which stays
 * null until a call succeeds. All fields are plain, unsynchronized members that any caller can
 * read and write.
 */
using System;
using System.IO;
using System.Windows.Forms;
using zaltaZo.Common.Utils;
using zaltaZo.Properties;
using zaltaZo.Data.Entities;
using System.Collections.Generic;

namespace zaltaZo.Data {
    /// <summary>
    /// 多重化防止クラス
    /// </summary>
    public class AppCache {
        #region メンバ属性
        /// <summary>
        /// The static constructor runs once, before the first GetInstance, so every caller gets the
        /// same object.
        /// </summary>
        static AppCache() {
            AppCacheInstance = new AppCache();
        }

        /// <summary>
        /// Being private, the constructor prevents any second instance; it starts with large-font
        /// mode off and an empty bookmark list.
        /// </summary>
        private AppCache() {
            LeftNaviInfo = new LeftNaviInfo();
            LoginInfo = new LoginInfo();
            AppConfigInfo = new AppConfigInfo();
            WizardSettingInfo = new WizardSettingData();
            AppRecodeData = new AppRecodeData();
            AppRecodeData.IsLargeFontMode = false;
            AppRecodeData.MyBookmarkPage = new List<BookmarkPage>();
        }

        public string ClassObjectName { get; set; }
        /// <summary>
        /// 左ナビゲーション情報
        /// </summary>
        public LeftNaviInfo LeftNaviInfo { get; set; }
        /// <summary>
        /// アプリケーション記録情報
        /// </summary>
        public AppRecodeData AppRecodeData { get; set; }
        /// <summary>
        /// 環境導入ウィザード設定情報
        /// </summary>
        public WizardSettingData WizardSettingInfo { get; set; }

        /// <summary>
        /// ログイン担当者情報
        /// </summary>
        public LoginInfo LoginInfo { get; set; }
        /// <summary>
        /// アプリケーション情報
        /// </summary>
        public AppConfigInfo AppConfigInfo { get; set; }
        /// <summary>
        /// Readonly, so the instance set by the static constructor can never be replaced.
        /// </summary>
        private static readonly AppCache AppCacheInstance;
        #endregion

        public bool IS_DB_CHECK_OF_CONFIG_DAT = false;
        public bool IS_DB_CHECK_OF_SYUKEI_DAT = false;
        public bool IS_DB_CHECK_OF_TSUCHI_DAT = false;
        //印刷処理中か否か
        public bool IsBusy = false;
        //入力チェック処理中か否か
        public bool IsValidateBusy = false;
        //印刷指定可能判定（入力規則チェック結果）
        public bool IsValidate = true;
        public bool IsLogin = false;

        //印刷選択プリンタ番号（アプリケーション起動中）
        //アプリケーション起動中、最後に印刷を行ったプリンタ
        public int? AppSelectPrinterIndex = null;
        public bool IsDoLogout;
        public bool IsPageMoveCancel;
        public bool IsJidoOrTangenSetting;
        /// <summary>複数教科型のテストで全教科を使うか (BunsekiSindanTangen の教科リスト)</summary>
        public bool IsTestAllKyokaFlg;
        /// <summary>
        /// 取得処理
        /// </summary>
        /// <returns></returns>
        public static AppCache GetInstance() {
            return AppCacheInstance;
        }
        /// <summary>
        /// DBパスの設定処理
        /// </summary>
        ///<param name="basePath">起動パス</param>
        public void SeDbBasePath(string basePath, string defaultPath) {
            // Any failure, a missing db folder included, is logged and swallowed, and BaseDbPath
            // then keeps its previous value.
            try {
                // A given start path must contain a db folder; for "C:\App" it checks "C:\App\db"
                // and throws if that folder is missing.
                if (basePath != null) {
                    basePath = Path.Combine(basePath, "db");
                    // Each existence check is bracketed by _S and _E performance markers, and the
                    // end marker also records the outcome.
                    LoggerWrap.Analyze(PerformanceEnum.Load, "System.IO.Directory.Exists(basePath)_S");
                    if (!Directory.Exists(basePath)) {
                        LoggerWrap.Analyze(PerformanceEnum.Load, "System.IO.Directory.Exists(basePath)_false_E");
                        throw new Exception("データベースパスが存在しません。");
                    } else {
                        LoggerWrap.Analyze(PerformanceEnum.Load, "System.IO.Directory.Exists(basePath)_true_E");
                    }
                } else {
                    // Without a start path, defaultPath is treated as a file path: for
                    // "C:\App\x.exe", "C:\App\db" is used if it exists, otherwise "C:\App\x.exe"
                    // itself becomes the result.
                    basePath = defaultPath;
                    defaultPath = Path.Combine(Path.GetDirectoryName(defaultPath), "db");
                    LoggerWrap.Analyze(PerformanceEnum.Load, "System.IO.Directory.Exists(defaultPath)_S");
                    if (Directory.Exists(defaultPath)) {
                        LoggerWrap.Analyze(PerformanceEnum.Load, "System.IO.Directory.Exists(defaultPath)_true_E");
                        basePath = defaultPath;
                    } else {
                        LoggerWrap.Analyze(PerformanceEnum.Load, "System.IO.Directory.Exists(defaultPath)_false_E");
                    }
                }
                this.BaseDbPath = basePath;
            } catch (Exception ex) {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// DBファイルパス
        /// </summary>
        public string BaseDbPath;
    }
}
