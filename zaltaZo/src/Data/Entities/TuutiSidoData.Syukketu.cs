/*
 * Holds a flat set of public string auto-properties on TuutiSidoData, with no constructor, method
 * or logic among them. The members fall into two families: SYUKKETU_ names repeated once per
 * numeric suffix, and GAKUSYU_ names indexed by four numbers. No getter or setter has a body, so
 * each value starts as null on a new instance and can be read or written in any order, with any
 * string including null or empty. Because the class is declared partial, these members join
 * whatever else TuutiSidoData declares, and the same name declared twice anywhere in the class is
 * a compile error.
 */
namespace zaltaZo.Data.Entities
{
    public partial class TuutiSidoData
    {
        /// <summary>
        /// Five members carry the _2_4 suffix, KESSEKI_KEGA through SOTAI, in the same relative
        /// order that every later suffix group uses.
        /// </summary>
        public string SYUKKETU_KESSEKI_KEGA_2_4 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_2_4 { get; set; }
        public string SYUKKETU_SYUSSEKI_2_4 { get; set; }
        public string SYUKKETU_TIKOKU_2_4 { get; set; }
        public string SYUKKETU_SOTAI_2_4 { get; set; }
        /// <summary>
        /// From _2_5 on, each suffix carries eleven names in a fixed order: JYUGYO, TEISI_KIBIKI,
        /// TEISI, KIBIKI, YO_SYUSSEKI, KESSEKI, KESSEKI_KEGA, KESSEKI_BYOKI, SYUSSEKI, TIKOKU,
        /// SOTAI. The second number rises by one per group, so _2_5 to _2_12 gives eight groups and
        /// 88 properties. Each is an independent string, and nothing here adds, compares or checks
        /// that the values in a group agree.
        /// </summary>
        public string SYUKKETU_JYUGYO_2_5 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_2_5 { get; set; }
        public string SYUKKETU_TEISI_2_5 { get; set; }
        public string SYUKKETU_KIBIKI_2_5 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_2_5 { get; set; }
        public string SYUKKETU_KESSEKI_2_5 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_2_5 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_2_5 { get; set; }
        public string SYUKKETU_SYUSSEKI_2_5 { get; set; }
        public string SYUKKETU_TIKOKU_2_5 { get; set; }
        public string SYUKKETU_SOTAI_2_5 { get; set; }
        /// <summary>
        /// Same eleven-name layout as the _2_5 group. Each suffix's properties are declared one by
        /// one, so adding a new name to every group means declaring it once per suffix.
        /// </summary>
        public string SYUKKETU_JYUGYO_2_6 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_2_6 { get; set; }
        public string SYUKKETU_TEISI_2_6 { get; set; }
        public string SYUKKETU_KIBIKI_2_6 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_2_6 { get; set; }
        public string SYUKKETU_KESSEKI_2_6 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_2_6 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_2_6 { get; set; }
        public string SYUKKETU_SYUSSEKI_2_6 { get; set; }
        public string SYUKKETU_TIKOKU_2_6 { get; set; }
        public string SYUKKETU_SOTAI_2_6 { get; set; }
        public string SYUKKETU_JYUGYO_2_7 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_2_7 { get; set; }
        public string SYUKKETU_TEISI_2_7 { get; set; }
        public string SYUKKETU_KIBIKI_2_7 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_2_7 { get; set; }
        public string SYUKKETU_KESSEKI_2_7 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_2_7 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_2_7 { get; set; }
        public string SYUKKETU_SYUSSEKI_2_7 { get; set; }
        public string SYUKKETU_TIKOKU_2_7 { get; set; }
        public string SYUKKETU_SOTAI_2_7 { get; set; }
        /// <summary>
        /// As with every member here, no initializer is given, so a freshly created instance
        /// returns null from this getter until something assigns it.
        /// </summary>
        public string SYUKKETU_JYUGYO_2_8 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_2_8 { get; set; }
        public string SYUKKETU_TEISI_2_8 { get; set; }
        public string SYUKKETU_KIBIKI_2_8 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_2_8 { get; set; }
        public string SYUKKETU_KESSEKI_2_8 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_2_8 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_2_8 { get; set; }
        public string SYUKKETU_SYUSSEKI_2_8 { get; set; }
        public string SYUKKETU_TIKOKU_2_8 { get; set; }
        public string SYUKKETU_SOTAI_2_8 { get; set; }
        public string SYUKKETU_JYUGYO_2_9 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_2_9 { get; set; }
        public string SYUKKETU_TEISI_2_9 { get; set; }
        public string SYUKKETU_KIBIKI_2_9 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_2_9 { get; set; }
        public string SYUKKETU_KESSEKI_2_9 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_2_9 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_2_9 { get; set; }
        public string SYUKKETU_SYUSSEKI_2_9 { get; set; }
        public string SYUKKETU_TIKOKU_2_9 { get; set; }
        public string SYUKKETU_SOTAI_2_9 { get; set; }
        /// <summary>
        /// The setter stores exactly the string it receives, with no trimming, parsing or range
        /// check, so "abc", "" and null are all kept as given.
        /// </summary>
        public string SYUKKETU_JYUGYO_2_10 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_2_10 { get; set; }
        public string SYUKKETU_TEISI_2_10 { get; set; }
        public string SYUKKETU_KIBIKI_2_10 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_2_10 { get; set; }
        public string SYUKKETU_KESSEKI_2_10 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_2_10 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_2_10 { get; set; }
        public string SYUKKETU_SYUSSEKI_2_10 { get; set; }
        public string SYUKKETU_TIKOKU_2_10 { get; set; }
        public string SYUKKETU_SOTAI_2_10 { get; set; }
        public string SYUKKETU_JYUGYO_2_11 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_2_11 { get; set; }
        public string SYUKKETU_TEISI_2_11 { get; set; }
        public string SYUKKETU_KIBIKI_2_11 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_2_11 { get; set; }
        public string SYUKKETU_KESSEKI_2_11 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_2_11 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_2_11 { get; set; }
        public string SYUKKETU_SYUSSEKI_2_11 { get; set; }
        public string SYUKKETU_TIKOKU_2_11 { get; set; }
        public string SYUKKETU_SOTAI_2_11 { get; set; }
        public string SYUKKETU_JYUGYO_2_12 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_2_12 { get; set; }
        public string SYUKKETU_TEISI_2_12 { get; set; }
        public string SYUKKETU_KIBIKI_2_12 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_2_12 { get; set; }
        public string SYUKKETU_KESSEKI_2_12 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_2_12 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_2_12 { get; set; }
        public string SYUKKETU_SYUSSEKI_2_12 { get; set; }
        public string SYUKKETU_TIKOKU_2_12 { get; set; }
        public string SYUKKETU_SOTAI_2_12 { get; set; }
        /// <summary>
        /// The first number of the suffix becomes 3 and the second restarts at 1, running to 12, so
        /// twelve groups of eleven give 132 properties. SYUKKETU_TIKOKU_3_1 is its own member,
        /// distinct from SYUKKETU_TIKOKU_2_1 and SYUKKETU_TIKOKU_3, and setting one never changes
        /// another.
        /// </summary>
        public string SYUKKETU_JYUGYO_3_1 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_3_1 { get; set; }
        public string SYUKKETU_TEISI_3_1 { get; set; }
        public string SYUKKETU_KIBIKI_3_1 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_3_1 { get; set; }
        public string SYUKKETU_KESSEKI_3_1 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_3_1 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_3_1 { get; set; }
        public string SYUKKETU_SYUSSEKI_3_1 { get; set; }
        public string SYUKKETU_TIKOKU_3_1 { get; set; }
        public string SYUKKETU_SOTAI_3_1 { get; set; }
        public string SYUKKETU_JYUGYO_3_2 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_3_2 { get; set; }
        public string SYUKKETU_TEISI_3_2 { get; set; }
        public string SYUKKETU_KIBIKI_3_2 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_3_2 { get; set; }
        public string SYUKKETU_KESSEKI_3_2 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_3_2 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_3_2 { get; set; }
        public string SYUKKETU_SYUSSEKI_3_2 { get; set; }
        public string SYUKKETU_TIKOKU_3_2 { get; set; }
        public string SYUKKETU_SOTAI_3_2 { get; set; }
        public string SYUKKETU_JYUGYO_3_3 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_3_3 { get; set; }
        public string SYUKKETU_TEISI_3_3 { get; set; }
        public string SYUKKETU_KIBIKI_3_3 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_3_3 { get; set; }
        public string SYUKKETU_KESSEKI_3_3 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_3_3 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_3_3 { get; set; }
        public string SYUKKETU_SYUSSEKI_3_3 { get; set; }
        public string SYUKKETU_TIKOKU_3_3 { get; set; }
        public string SYUKKETU_SOTAI_3_3 { get; set; }
        /// <summary>
        /// Null and the empty string are distinct states here: string.IsNullOrEmpty treats them
        /// alike, but == does not, so a test only for null will treat "" as a set value.
        /// </summary>
        public string SYUKKETU_JYUGYO_3_4 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_3_4 { get; set; }
        public string SYUKKETU_TEISI_3_4 { get; set; }
        public string SYUKKETU_KIBIKI_3_4 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_3_4 { get; set; }
        public string SYUKKETU_KESSEKI_3_4 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_3_4 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_3_4 { get; set; }
        public string SYUKKETU_SYUSSEKI_3_4 { get; set; }
        public string SYUKKETU_TIKOKU_3_4 { get; set; }
        public string SYUKKETU_SOTAI_3_4 { get; set; }
        /// <summary>
        /// Because these values are strings, == compares text, not numbers: "5" and "05" are
        /// unequal, and ordering with string comparison puts "10" before "9".
        /// </summary>
        public string SYUKKETU_JYUGYO_3_5 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_3_5 { get; set; }
        public string SYUKKETU_TEISI_3_5 { get; set; }
        public string SYUKKETU_KIBIKI_3_5 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_3_5 { get; set; }
        public string SYUKKETU_KESSEKI_3_5 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_3_5 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_3_5 { get; set; }
        public string SYUKKETU_SYUSSEKI_3_5 { get; set; }
        public string SYUKKETU_TIKOKU_3_5 { get; set; }
        public string SYUKKETU_SOTAI_3_5 { get; set; }
        public string SYUKKETU_JYUGYO_3_6 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_3_6 { get; set; }
        public string SYUKKETU_TEISI_3_6 { get; set; }
        public string SYUKKETU_KIBIKI_3_6 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_3_6 { get; set; }
        public string SYUKKETU_KESSEKI_3_6 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_3_6 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_3_6 { get; set; }
        public string SYUKKETU_SYUSSEKI_3_6 { get; set; }
        public string SYUKKETU_TIKOKU_3_6 { get; set; }
        public string SYUKKETU_SOTAI_3_6 { get; set; }
        public string SYUKKETU_JYUGYO_3_7 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_3_7 { get; set; }
        public string SYUKKETU_TEISI_3_7 { get; set; }
        public string SYUKKETU_KIBIKI_3_7 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_3_7 { get; set; }
        public string SYUKKETU_KESSEKI_3_7 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_3_7 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_3_7 { get; set; }
        public string SYUKKETU_SYUSSEKI_3_7 { get; set; }
        public string SYUKKETU_TIKOKU_3_7 { get; set; }
        public string SYUKKETU_SOTAI_3_7 { get; set; }
        public string SYUKKETU_JYUGYO_3_8 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_3_8 { get; set; }
        public string SYUKKETU_TEISI_3_8 { get; set; }
        public string SYUKKETU_KIBIKI_3_8 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_3_8 { get; set; }
        public string SYUKKETU_KESSEKI_3_8 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_3_8 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_3_8 { get; set; }
        public string SYUKKETU_SYUSSEKI_3_8 { get; set; }
        public string SYUKKETU_TIKOKU_3_8 { get; set; }
        public string SYUKKETU_SOTAI_3_8 { get; set; }
        public string SYUKKETU_JYUGYO_3_9 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_3_9 { get; set; }
        public string SYUKKETU_TEISI_3_9 { get; set; }
        public string SYUKKETU_KIBIKI_3_9 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_3_9 { get; set; }
        public string SYUKKETU_KESSEKI_3_9 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_3_9 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_3_9 { get; set; }
        public string SYUKKETU_SYUSSEKI_3_9 { get; set; }
        public string SYUKKETU_TIKOKU_3_9 { get; set; }
        public string SYUKKETU_SOTAI_3_9 { get; set; }
        public string SYUKKETU_JYUGYO_3_10 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_3_10 { get; set; }
        public string SYUKKETU_TEISI_3_10 { get; set; }
        public string SYUKKETU_KIBIKI_3_10 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_3_10 { get; set; }
        public string SYUKKETU_KESSEKI_3_10 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_3_10 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_3_10 { get; set; }
        public string SYUKKETU_SYUSSEKI_3_10 { get; set; }
        public string SYUKKETU_TIKOKU_3_10 { get; set; }
        public string SYUKKETU_SOTAI_3_10 { get; set; }
        public string SYUKKETU_JYUGYO_3_11 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_3_11 { get; set; }
        public string SYUKKETU_TEISI_3_11 { get; set; }
        public string SYUKKETU_KIBIKI_3_11 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_3_11 { get; set; }
        public string SYUKKETU_KESSEKI_3_11 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_3_11 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_3_11 { get; set; }
        public string SYUKKETU_SYUSSEKI_3_11 { get; set; }
        public string SYUKKETU_TIKOKU_3_11 { get; set; }
        public string SYUKKETU_SOTAI_3_11 { get; set; }
        /// <summary>
        /// The _3_12 group is the last with a two-number suffix; the members after it use a single
        /// number.
        /// </summary>
        public string SYUKKETU_JYUGYO_3_12 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_3_12 { get; set; }
        public string SYUKKETU_TEISI_3_12 { get; set; }
        public string SYUKKETU_KIBIKI_3_12 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_3_12 { get; set; }
        public string SYUKKETU_KESSEKI_3_12 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_3_12 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_3_12 { get; set; }
        public string SYUKKETU_SYUSSEKI_3_12 { get; set; }
        public string SYUKKETU_TIKOKU_3_12 { get; set; }
        public string SYUKKETU_SOTAI_3_12 { get; set; }
        /// <summary>
        /// From here each group has twelve names: the same eleven as above plus NAIYO, placed last.
        /// The single suffixes run _1, _2, _3 and then _9.
        /// </summary>
        public string SYUKKETU_JYUGYO_1 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_1 { get; set; }
        public string SYUKKETU_TEISI_1 { get; set; }
        public string SYUKKETU_KIBIKI_1 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_1 { get; set; }
        public string SYUKKETU_KESSEKI_1 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_1 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_1 { get; set; }
        public string SYUKKETU_SYUSSEKI_1 { get; set; }
        public string SYUKKETU_TIKOKU_1 { get; set; }
        public string SYUKKETU_SOTAI_1 { get; set; }
        /// <summary>
        /// NAIYO appears only in the single-suffix groups; none of the two-number suffixes above
        /// carries a NAIYO member.
        /// </summary>
        public string SYUKKETU_NAIYO_1 { get; set; }
        /// <summary>
        /// SYUKKETU_JYUGYO_2 is a leading substring of SYUKKETU_JYUGYO_2_5 through
        /// SYUKKETU_JYUGYO_2_12, and SYUKKETU_KESSEKI_ is a leading substring of the KESSEKI_KEGA
        /// and KESSEKI_BYOKI names, so matching members by name prefix instead of the whole name
        /// picks up several sets at once.
        /// </summary>
        public string SYUKKETU_JYUGYO_2 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_2 { get; set; }
        public string SYUKKETU_TEISI_2 { get; set; }
        public string SYUKKETU_KIBIKI_2 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_2 { get; set; }
        public string SYUKKETU_KESSEKI_2 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_2 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_2 { get; set; }
        public string SYUKKETU_SYUSSEKI_2 { get; set; }
        public string SYUKKETU_TIKOKU_2 { get; set; }
        public string SYUKKETU_SOTAI_2 { get; set; }
        public string SYUKKETU_NAIYO_2 { get; set; }
        public string SYUKKETU_JYUGYO_3 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_3 { get; set; }
        public string SYUKKETU_TEISI_3 { get; set; }
        public string SYUKKETU_KIBIKI_3 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_3 { get; set; }
        public string SYUKKETU_KESSEKI_3 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_3 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_3 { get; set; }
        public string SYUKKETU_SYUSSEKI_3 { get; set; }
        public string SYUKKETU_TIKOKU_3 { get; set; }
        public string SYUKKETU_SOTAI_3 { get; set; }
        public string SYUKKETU_NAIYO_3 { get; set; }
        /// <summary>
        /// The _9 group follows _3 directly and carries the same twelve names, NAIYO included.
        /// </summary>
        public string SYUKKETU_JYUGYO_9 { get; set; }
        public string SYUKKETU_TEISI_KIBIKI_9 { get; set; }
        public string SYUKKETU_TEISI_9 { get; set; }
        public string SYUKKETU_KIBIKI_9 { get; set; }
        public string SYUKKETU_YO_SYUSSEKI_9 { get; set; }
        public string SYUKKETU_KESSEKI_9 { get; set; }
        public string SYUKKETU_KESSEKI_KEGA_9 { get; set; }
        public string SYUKKETU_KESSEKI_BYOKI_9 { get; set; }
        public string SYUKKETU_SYUSSEKI_9 { get; set; }
        public string SYUKKETU_TIKOKU_9 { get; set; }
        public string SYUKKETU_SOTAI_9 { get; set; }
        public string SYUKKETU_NAIYO_9 { get; set; }
        /// <summary>
        /// GAKUSYU names carry four numbers. The first is 1 throughout; the second runs 1 to 5, the
        /// third 0 to 6 and the fourth 1 to 3, with the fourth changing fastest. Each value of the
        /// second number therefore spans 7 × 3 = 21 properties, for example GAKUSYU_1_1_0_1 through
        /// GAKUSYU_1_1_6_3.
        /// </summary>
        public string GAKUSYU_1_1_0_1 { get; set; }
        public string GAKUSYU_1_1_0_2 { get; set; }
        public string GAKUSYU_1_1_0_3 { get; set; }
        /// <summary>
        /// The third number starts at 0 while the second and fourth start at 1, so a loop that
        /// builds these names must run 0 to 6 for the third and 1 to 3 for the fourth.
        /// </summary>
        public string GAKUSYU_1_1_1_1 { get; set; }
        public string GAKUSYU_1_1_1_2 { get; set; }
        public string GAKUSYU_1_1_1_3 { get; set; }
        public string GAKUSYU_1_1_2_1 { get; set; }
        public string GAKUSYU_1_1_2_2 { get; set; }
        public string GAKUSYU_1_1_2_3 { get; set; }
        public string GAKUSYU_1_1_3_1 { get; set; }
        public string GAKUSYU_1_1_3_2 { get; set; }
        public string GAKUSYU_1_1_3_3 { get; set; }
        public string GAKUSYU_1_1_4_1 { get; set; }
        public string GAKUSYU_1_1_4_2 { get; set; }
        public string GAKUSYU_1_1_4_3 { get; set; }
        public string GAKUSYU_1_1_5_1 { get; set; }
        public string GAKUSYU_1_1_5_2 { get; set; }
        public string GAKUSYU_1_1_5_3 { get; set; }
        public string GAKUSYU_1_1_6_1 { get; set; }
        public string GAKUSYU_1_1_6_2 { get; set; }
        public string GAKUSYU_1_1_6_3 { get; set; }
        /// <summary>
        /// The second number is 2, in the same 7 × 3 layout. A name's position in the GAKUSYU
        /// sequence is (second − 1) × 21 + third × 3 + fourth, so GAKUSYU_1_2_0_1 is 1 × 21 + 0 + 1
        /// = 22nd, straight after GAKUSYU_1_1_6_3 at 0 + 18 + 3 = 21st.
        /// </summary>
        public string GAKUSYU_1_2_0_1 { get; set; }
        public string GAKUSYU_1_2_0_2 { get; set; }
        public string GAKUSYU_1_2_0_3 { get; set; }
        public string GAKUSYU_1_2_1_1 { get; set; }
        public string GAKUSYU_1_2_1_2 { get; set; }
        public string GAKUSYU_1_2_1_3 { get; set; }
        public string GAKUSYU_1_2_2_1 { get; set; }
        public string GAKUSYU_1_2_2_2 { get; set; }
        public string GAKUSYU_1_2_2_3 { get; set; }
        public string GAKUSYU_1_2_3_1 { get; set; }
        public string GAKUSYU_1_2_3_2 { get; set; }
        public string GAKUSYU_1_2_3_3 { get; set; }
        public string GAKUSYU_1_2_4_1 { get; set; }
        public string GAKUSYU_1_2_4_2 { get; set; }
        public string GAKUSYU_1_2_4_3 { get; set; }
        public string GAKUSYU_1_2_5_1 { get; set; }
        public string GAKUSYU_1_2_5_2 { get; set; }
        public string GAKUSYU_1_2_5_3 { get; set; }
        public string GAKUSYU_1_2_6_1 { get; set; }
        public string GAKUSYU_1_2_6_2 { get; set; }
        public string GAKUSYU_1_2_6_3 { get; set; }
        /// <summary>
        /// The second number is 3. By the position formula, this block covers positions 43 to 63:
        /// GAKUSYU_1_3_0_1 is 2 × 21 + 0 + 1 = 43, and GAKUSYU_1_3_6_3 is 42 + 18 + 3 = 63.
        /// </summary>
        public string GAKUSYU_1_3_0_1 { get; set; }
        public string GAKUSYU_1_3_0_2 { get; set; }
        public string GAKUSYU_1_3_0_3 { get; set; }
        public string GAKUSYU_1_3_1_1 { get; set; }
        public string GAKUSYU_1_3_1_2 { get; set; }
        public string GAKUSYU_1_3_1_3 { get; set; }
        public string GAKUSYU_1_3_2_1 { get; set; }
        public string GAKUSYU_1_3_2_2 { get; set; }
        public string GAKUSYU_1_3_2_3 { get; set; }
        public string GAKUSYU_1_3_3_1 { get; set; }
        public string GAKUSYU_1_3_3_2 { get; set; }
        public string GAKUSYU_1_3_3_3 { get; set; }
        public string GAKUSYU_1_3_4_1 { get; set; }
        public string GAKUSYU_1_3_4_2 { get; set; }
        public string GAKUSYU_1_3_4_3 { get; set; }
        public string GAKUSYU_1_3_5_1 { get; set; }
        public string GAKUSYU_1_3_5_2 { get; set; }
        public string GAKUSYU_1_3_5_3 { get; set; }
        public string GAKUSYU_1_3_6_1 { get; set; }
        public string GAKUSYU_1_3_6_2 { get; set; }
        public string GAKUSYU_1_3_6_3 { get; set; }
        /// <summary>
        /// The second number is 4. By the position formula, GAKUSYU_1_4_3_2 is 3 × 21 + 3 × 3 + 2 =
        /// 74th among the GAKUSYU names.
        /// </summary>
        public string GAKUSYU_1_4_0_1 { get; set; }
        public string GAKUSYU_1_4_0_2 { get; set; }
        public string GAKUSYU_1_4_0_3 { get; set; }
        public string GAKUSYU_1_4_1_1 { get; set; }
        public string GAKUSYU_1_4_1_2 { get; set; }
        public string GAKUSYU_1_4_1_3 { get; set; }
        public string GAKUSYU_1_4_2_1 { get; set; }
        public string GAKUSYU_1_4_2_2 { get; set; }
        public string GAKUSYU_1_4_2_3 { get; set; }
        public string GAKUSYU_1_4_3_1 { get; set; }
        public string GAKUSYU_1_4_3_2 { get; set; }
        public string GAKUSYU_1_4_3_3 { get; set; }
        public string GAKUSYU_1_4_4_1 { get; set; }
        public string GAKUSYU_1_4_4_2 { get; set; }
        public string GAKUSYU_1_4_4_3 { get; set; }
        public string GAKUSYU_1_4_5_1 { get; set; }
        public string GAKUSYU_1_4_5_2 { get; set; }
        public string GAKUSYU_1_4_5_3 { get; set; }
        public string GAKUSYU_1_4_6_1 { get; set; }
        public string GAKUSYU_1_4_6_2 { get; set; }
        public string GAKUSYU_1_4_6_3 { get; set; }
        /// <summary>
        /// The second number is 5, with members in the same order. GAKUSYU_1_5_6_1, declared last,
        /// sits at position 4 × 21 + 6 × 3 + 1 = 103.
        /// </summary>
        public string GAKUSYU_1_5_0_1 { get; set; }
        public string GAKUSYU_1_5_0_2 { get; set; }
        public string GAKUSYU_1_5_0_3 { get; set; }
        public string GAKUSYU_1_5_1_1 { get; set; }
        public string GAKUSYU_1_5_1_2 { get; set; }
        public string GAKUSYU_1_5_1_3 { get; set; }
        public string GAKUSYU_1_5_2_1 { get; set; }
        public string GAKUSYU_1_5_2_2 { get; set; }
        public string GAKUSYU_1_5_2_3 { get; set; }
        public string GAKUSYU_1_5_3_1 { get; set; }
        public string GAKUSYU_1_5_3_2 { get; set; }
        public string GAKUSYU_1_5_3_3 { get; set; }
        public string GAKUSYU_1_5_4_1 { get; set; }
        public string GAKUSYU_1_5_4_2 { get; set; }
        public string GAKUSYU_1_5_4_3 { get; set; }
        public string GAKUSYU_1_5_5_1 { get; set; }
        public string GAKUSYU_1_5_5_2 { get; set; }
        public string GAKUSYU_1_5_5_3 { get; set; }
        /// <summary>
        /// Like every member above, this is a plain auto-property: reading it before any write
        /// returns null, and any string may be assigned.
        /// </summary>
        public string GAKUSYU_1_5_6_1 { get; set; }
    }
}
