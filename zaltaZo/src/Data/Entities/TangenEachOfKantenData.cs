/*
 * Plain data row pairing a unit code and name with integer score, weight and order values.
 */
namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 観点ごとの単元情報
    /// </summary>
    public class TangenEachOfKantenData {
        /// <summary>
        /// 単元コード
        /// </summary>
        public string TANGEN_CD { get; set; }

        /// <summary>
        /// 単元名
        /// </summary>
        public string TANGEN_NAME { get; set; }

        public int TEST_OTHER_CD { get; set; }
        public int KANTEN_HAITEN { get; set; }
        public int KANTEN_OMOMI_HAITEN { get; set; }
        public int KANTEN_OMOMI_HAITEN_GOKEI { get; set; }

        /// <summary>
        /// Unlike TangenData, where OMOMI and ORDERNO are int?, these are plain int, so an unset
        /// value reads as 0.
        /// </summary>
        public int OMOMI { get; set; }
        public int ORDERNO { get; set; }
    }
}
