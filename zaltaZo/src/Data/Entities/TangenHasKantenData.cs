/*
 * Flat record for one unit carrying eight fixed per-viewpoint score slots and two lists of
 * KantenData. It has no constructor, so both lists start null until a caller assigns them.
 */
using System.Collections.Generic;

namespace zaltaZo.Data.Entities {

    /// <summary>
    /// 単元不定長観点持ちの情報
    /// </summary>
    public class TangenHasKantenData {
        public int NENDO { get; set; }
        public string TANGEN_CD { get; set; }
        public string TANGEN_TEST_CD { get; set; }
        public string TANGEN_JYUNKYO_CD { get; set; }
        public string TANGEN_NAME { get; set; }
        public int GAKUNEN_CD { get; set; }
        public int GAKKI_CD { get; set; }
        public int KYOKA_CD { get; set; }
        public int JYUNKYO_CD { get; set; }
        public int HAKKO_CD { get; set; }
        public int TEST_TYPE_CD { get; set; }
        public int TEST_OTHER_CD { get; set; }
        public int? KAISU { get; set; }
        public string KANTEN_ORDER { get; set; }
        /// <summary>
        /// HAITEN_1 to HAITEN_8 line up with the keys 1 to 8 that TangenData builds in HaitenList;
        /// each is int?, so a slot can stay null just as those dictionary values start null.
        /// </summary>
        public int? HAITEN_1 { get; set; }
        public int? HAITEN_2 { get; set; }
        public int? HAITEN_3 { get; set; }
        public int? HAITEN_4 { get; set; }
        public int? HAITEN_5 { get; set; }
        public int? HAITEN_6 { get; set; }
        public int? HAITEN_7 { get; set; }
        public int? HAITEN_8 { get; set; }
        public int? HAITEN_GOKEI { get; set; }
        /// <summary>
        /// HAITEN_GOKEI_OMOMI has no counterpart in TangenData, and nothing here derives it from
        /// the HAITEN fields or OMOMI.
        /// </summary>
        public int? HAITEN_GOKEI_OMOMI { get; set; }
        public byte? KANTEN_BUNKATU { get; set; }
        public int? OMOMI { get; set; }
        public byte? JISAKU { get; set; }
        public byte IS_SYUKEI { get; set; }
        public int? ORDERNO { get; set; }
        public string DOWNLOAD_CD { get; set; }

        /// <summary>
        /// Two separate lists of the same element type; nothing here keeps them in step.
        /// </summary>
        public List<KantenData> KantenData { get; set; }
        public List<KantenData> KANTEN_LIST { get; set; }
    }
}
