/*
 * Holds one application-wide Settings object: AppSettings returns null until Initialize runs, and
 * each Initialize call replaces it.
 */
using System.Windows.Forms;
using zaltaZo.Common.Utils;
using zaltaZo.Properties;

namespace zaltaZo.Config {
    /// <summary>
    /// 共通リソースクラス
    /// </summary>
    public static class AppConfig {
        private static Settings _appSettings;
        public static Settings AppSettings {
            get {
                return _appSettings;
            }
        }

        public static void Initialize() {
            _appSettings = new Settings();
        }
    }
}
