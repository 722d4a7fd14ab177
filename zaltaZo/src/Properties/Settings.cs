/*
 * Application settings with fixed values, read through the single shared instance in Default:
 * product name, year 2023, a download service URL and whether the Youroku input guide is shown.
 */
namespace zaltaZo.Properties
{
    /// <summary>
    /// アプリケーション設定です。
    /// </summary>
    public sealed class Settings
    {
        /// <summary>
        /// Created once when the class initializes and shared by every caller of Default.
        /// </summary>
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// 製品名
        /// </summary>
        public string ProductName
        {
            get { return "quateto"; }
        }

        /// <summary>
        /// 年度
        /// </summary>
        public int Nendo
        {
            get { return 2023; }
        }

        /// <summary>
        /// ダウンロードサービスのURL
        /// </summary>
        public string DownloadServiceURL
        {
            get { return "http://localhost/quateto/download/"; }
        }

        /// <summary>
        /// 要録入力の手引きを表示するか
        /// </summary>
        public bool YourokuInputHowToVisible
        {
            get { return true; }
        }
    }
}
