/*
 * Wraps the cached key/value rows loaded at startup and derives the semester-system code from
 * them. GAKKISEI_CD scans AppCacheData on every read for the COMMON-type row keyed "GAKKISEI_CD",
 * so AppCacheData must be assigned first, because a null list makes FirstOrDefault throw
 * ArgumentNullException.
 */
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data
{
    /// <summary>
    /// アプリ立ち上げ時に読込む情報。
    /// </summary>
    public class AppConfigData
    {

        /// <summary>
        /// AppCacheData
        /// </summary>
        public List<AppCacheDataSource> AppCacheData { get; set; }

        /// <summary>
        /// プロパティ（GAKKISEI_CD）
        /// </summary>
        public int GAKKISEI_CD
        {
            get
            {
                // A missing row yields GAKKI_TYPE_3. A present row is parsed with int.Parse, so a
                // non-numeric KEY_VALUE throws FormatException out of the getter.
                AppCacheDataSource dat = this.AppCacheData.FirstOrDefault(
                    q => q.TYPE_CD == (int)APP_CACHE_SETTING_TYPE.COMMON && q.KEY_NAME == "GAKKISEI_CD");

                if (dat == null)
                {
                    return (int)GAKKISEI_TYPE.GAKKI_TYPE_3;
                }
                return int.Parse(dat.KEY_VALUE);
            }
        }
    }

    /// <summary>
    /// AppCacheデータソースクラス。
    /// </summary>
    public class AppCacheDataSource
    {
        /// <summary>
        /// TYPE_CD
        /// </summary>
        public int TYPE_CD { get; set; }
        /// <summary>
        /// KEY_NAME
        /// </summary>
        public string KEY_NAME { get; set; }
        /// <summary>
        /// KEY_VALUE
        /// </summary>
        public string KEY_VALUE { get; set; }
    }
}
