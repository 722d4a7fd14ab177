/*
 * Adds 447 public string auto-properties to the partial TuutiSidoData class, in three families by
 * prefix: 239 GAKUSYU, 180 KODO and 28 CUSTOM_NAIYO. Each property is an independent get/set slot
 * with no logic, validation or initializer, so a new instance holds null in every one until a
 * caller assigns a value. Within each family the names follow a regular grid of
 * underscore-separated numeric indices, and the comments below trace that grid with sample offsets
 * so an entry can be found or added. No property reads or depends on another, so they can be set
 * and read in any order. Because the class is declared partial, the compiler merges these members
 * with any other declaration of TuutiSidoData in the same namespace and assembly, and each name
 * must stay unique across all of them.
 */
namespace zaltaZo.Data.Entities
{
    public partial class TuutiSidoData
    {
        /// <summary>
        /// GAKUSYU names carry four numeric indices. The run opens at 3_7_4_2, so within 3_7 only
        /// third index 4 (final 2 and 3), 5 and 6 appear, eight properties in all. Under each
        /// combination of the first three indices the final index takes 1, 2 and 3, so properties
        /// come in trios. The compiler treats every name as unrelated and nothing here derives one
        /// from another, so a new entry has to be spelled exactly to fit the pattern.
        /// </summary>
        public string GAKUSYU_3_7_4_2 { get; set; }
        public string GAKUSYU_3_7_4_3 { get; set; }
        public string GAKUSYU_3_7_5_1 { get; set; }
        public string GAKUSYU_3_7_5_2 { get; set; }
        /// <summary>
        /// A setter stores whatever string it is given, including null, empty or whitespace text of
        /// any length, and the getter returns that same reference. Since .NET strings are
        /// immutable, a stored value changes only through another assignment to the property.
        /// </summary>
        public string GAKUSYU_3_7_5_3 { get; set; }
        public string GAKUSYU_3_7_6_1 { get; set; }
        public string GAKUSYU_3_7_6_2 { get; set; }
        public string GAKUSYU_3_7_6_3 { get; set; }
        /// <summary>
        /// From 3_8_0_1 onward each second index gets a complete block: third index 0 through 6
        /// times final index 1 through 3. That gives 7 × 3 = 21 properties per block, as the 3_8
        /// block runs here from 3_8_0_1 to 3_8_6_3.
        /// </summary>
        public string GAKUSYU_3_8_0_1 { get; set; }
        public string GAKUSYU_3_8_0_2 { get; set; }
        public string GAKUSYU_3_8_0_3 { get; set; }
        public string GAKUSYU_3_8_1_1 { get; set; }
        public string GAKUSYU_3_8_1_2 { get; set; }
        public string GAKUSYU_3_8_1_3 { get; set; }
        public string GAKUSYU_3_8_2_1 { get; set; }
        public string GAKUSYU_3_8_2_2 { get; set; }
        public string GAKUSYU_3_8_2_3 { get; set; }
        public string GAKUSYU_3_8_3_1 { get; set; }
        public string GAKUSYU_3_8_3_2 { get; set; }
        public string GAKUSYU_3_8_3_3 { get; set; }
        public string GAKUSYU_3_8_4_1 { get; set; }
        public string GAKUSYU_3_8_4_2 { get; set; }
        public string GAKUSYU_3_8_4_3 { get; set; }
        public string GAKUSYU_3_8_5_1 { get; set; }
        public string GAKUSYU_3_8_5_2 { get; set; }
        public string GAKUSYU_3_8_5_3 { get; set; }
        public string GAKUSYU_3_8_6_1 { get; set; }
        public string GAKUSYU_3_8_6_2 { get; set; }
        public string GAKUSYU_3_8_6_3 { get; set; }
        /// <summary>
        /// The 3_9 block repeats the same 21-property grid. After it the next declared first index
        /// is 9, so the 3 series here totals 8 + 21 + 21 = 50 properties.
        /// </summary>
        public string GAKUSYU_3_9_0_1 { get; set; }
        public string GAKUSYU_3_9_0_2 { get; set; }
        public string GAKUSYU_3_9_0_3 { get; set; }
        public string GAKUSYU_3_9_1_1 { get; set; }
        public string GAKUSYU_3_9_1_2 { get; set; }
        public string GAKUSYU_3_9_1_3 { get; set; }
        public string GAKUSYU_3_9_2_1 { get; set; }
        public string GAKUSYU_3_9_2_2 { get; set; }
        public string GAKUSYU_3_9_2_3 { get; set; }
        public string GAKUSYU_3_9_3_1 { get; set; }
        public string GAKUSYU_3_9_3_2 { get; set; }
        public string GAKUSYU_3_9_3_3 { get; set; }
        public string GAKUSYU_3_9_4_1 { get; set; }
        public string GAKUSYU_3_9_4_2 { get; set; }
        public string GAKUSYU_3_9_4_3 { get; set; }
        public string GAKUSYU_3_9_5_1 { get; set; }
        public string GAKUSYU_3_9_5_2 { get; set; }
        public string GAKUSYU_3_9_5_3 { get; set; }
        public string GAKUSYU_3_9_6_1 { get; set; }
        public string GAKUSYU_3_9_6_2 { get; set; }
        public string GAKUSYU_3_9_6_3 { get; set; }
        /// <summary>
        /// The 9 series spans second index 1 through 9, each with the full 21-property grid. That
        /// makes 9 × 21 = 189 properties from 9_1_0_1 to 9_9_6_3, and with the 50 of the 3 series,
        /// 239 GAKUSYU properties in all.
        /// </summary>
        public string GAKUSYU_9_1_0_1 { get; set; }
        public string GAKUSYU_9_1_0_2 { get; set; }
        public string GAKUSYU_9_1_0_3 { get; set; }
        public string GAKUSYU_9_1_1_1 { get; set; }
        public string GAKUSYU_9_1_1_2 { get; set; }
        public string GAKUSYU_9_1_1_3 { get; set; }
        public string GAKUSYU_9_1_2_1 { get; set; }
        public string GAKUSYU_9_1_2_2 { get; set; }
        public string GAKUSYU_9_1_2_3 { get; set; }
        public string GAKUSYU_9_1_3_1 { get; set; }
        public string GAKUSYU_9_1_3_2 { get; set; }
        public string GAKUSYU_9_1_3_3 { get; set; }
        public string GAKUSYU_9_1_4_1 { get; set; }
        public string GAKUSYU_9_1_4_2 { get; set; }
        public string GAKUSYU_9_1_4_3 { get; set; }
        public string GAKUSYU_9_1_5_1 { get; set; }
        public string GAKUSYU_9_1_5_2 { get; set; }
        public string GAKUSYU_9_1_5_3 { get; set; }
        public string GAKUSYU_9_1_6_1 { get; set; }
        public string GAKUSYU_9_1_6_2 { get; set; }
        public string GAKUSYU_9_1_6_3 { get; set; }
        public string GAKUSYU_9_2_0_1 { get; set; }
        public string GAKUSYU_9_2_0_2 { get; set; }
        public string GAKUSYU_9_2_0_3 { get; set; }
        public string GAKUSYU_9_2_1_1 { get; set; }
        public string GAKUSYU_9_2_1_2 { get; set; }
        public string GAKUSYU_9_2_1_3 { get; set; }
        public string GAKUSYU_9_2_2_1 { get; set; }
        public string GAKUSYU_9_2_2_2 { get; set; }
        public string GAKUSYU_9_2_2_3 { get; set; }
        public string GAKUSYU_9_2_3_1 { get; set; }
        public string GAKUSYU_9_2_3_2 { get; set; }
        public string GAKUSYU_9_2_3_3 { get; set; }
        public string GAKUSYU_9_2_4_1 { get; set; }
        public string GAKUSYU_9_2_4_2 { get; set; }
        public string GAKUSYU_9_2_4_3 { get; set; }
        public string GAKUSYU_9_2_5_1 { get; set; }
        public string GAKUSYU_9_2_5_2 { get; set; }
        public string GAKUSYU_9_2_5_3 { get; set; }
        public string GAKUSYU_9_2_6_1 { get; set; }
        public string GAKUSYU_9_2_6_2 { get; set; }
        public string GAKUSYU_9_2_6_3 { get; set; }
        /// <summary>
        /// In the 9 series, GAKUSYU_9_b_c_d is declared at offset (b − 1) × 21 + c × 3 + (d − 1)
        /// from GAKUSYU_9_1_0_1. For example, 9_3_0_1 is at 2 × 21 + 0 + 0 = 42, the first entry of
        /// the 9_3 block.
        /// </summary>
        public string GAKUSYU_9_3_0_1 { get; set; }
        public string GAKUSYU_9_3_0_2 { get; set; }
        public string GAKUSYU_9_3_0_3 { get; set; }
        public string GAKUSYU_9_3_1_1 { get; set; }
        public string GAKUSYU_9_3_1_2 { get; set; }
        public string GAKUSYU_9_3_1_3 { get; set; }
        public string GAKUSYU_9_3_2_1 { get; set; }
        public string GAKUSYU_9_3_2_2 { get; set; }
        public string GAKUSYU_9_3_2_3 { get; set; }
        public string GAKUSYU_9_3_3_1 { get; set; }
        public string GAKUSYU_9_3_3_2 { get; set; }
        public string GAKUSYU_9_3_3_3 { get; set; }
        public string GAKUSYU_9_3_4_1 { get; set; }
        public string GAKUSYU_9_3_4_2 { get; set; }
        public string GAKUSYU_9_3_4_3 { get; set; }
        public string GAKUSYU_9_3_5_1 { get; set; }
        public string GAKUSYU_9_3_5_2 { get; set; }
        public string GAKUSYU_9_3_5_3 { get; set; }
        public string GAKUSYU_9_3_6_1 { get; set; }
        public string GAKUSYU_9_3_6_2 { get; set; }
        public string GAKUSYU_9_3_6_3 { get; set; }
        public string GAKUSYU_9_4_0_1 { get; set; }
        public string GAKUSYU_9_4_0_2 { get; set; }
        public string GAKUSYU_9_4_0_3 { get; set; }
        public string GAKUSYU_9_4_1_1 { get; set; }
        public string GAKUSYU_9_4_1_2 { get; set; }
        public string GAKUSYU_9_4_1_3 { get; set; }
        public string GAKUSYU_9_4_2_1 { get; set; }
        public string GAKUSYU_9_4_2_2 { get; set; }
        public string GAKUSYU_9_4_2_3 { get; set; }
        public string GAKUSYU_9_4_3_1 { get; set; }
        public string GAKUSYU_9_4_3_2 { get; set; }
        public string GAKUSYU_9_4_3_3 { get; set; }
        public string GAKUSYU_9_4_4_1 { get; set; }
        public string GAKUSYU_9_4_4_2 { get; set; }
        public string GAKUSYU_9_4_4_3 { get; set; }
        public string GAKUSYU_9_4_5_1 { get; set; }
        public string GAKUSYU_9_4_5_2 { get; set; }
        public string GAKUSYU_9_4_5_3 { get; set; }
        public string GAKUSYU_9_4_6_1 { get; set; }
        public string GAKUSYU_9_4_6_2 { get; set; }
        public string GAKUSYU_9_4_6_3 { get; set; }
        public string GAKUSYU_9_5_0_1 { get; set; }
        public string GAKUSYU_9_5_0_2 { get; set; }
        public string GAKUSYU_9_5_0_3 { get; set; }
        public string GAKUSYU_9_5_1_1 { get; set; }
        public string GAKUSYU_9_5_1_2 { get; set; }
        public string GAKUSYU_9_5_1_3 { get; set; }
        public string GAKUSYU_9_5_2_1 { get; set; }
        public string GAKUSYU_9_5_2_2 { get; set; }
        public string GAKUSYU_9_5_2_3 { get; set; }
        public string GAKUSYU_9_5_3_1 { get; set; }
        public string GAKUSYU_9_5_3_2 { get; set; }
        public string GAKUSYU_9_5_3_3 { get; set; }
        public string GAKUSYU_9_5_4_1 { get; set; }
        public string GAKUSYU_9_5_4_2 { get; set; }
        public string GAKUSYU_9_5_4_3 { get; set; }
        public string GAKUSYU_9_5_5_1 { get; set; }
        public string GAKUSYU_9_5_5_2 { get; set; }
        public string GAKUSYU_9_5_5_3 { get; set; }
        public string GAKUSYU_9_5_6_1 { get; set; }
        public string GAKUSYU_9_5_6_2 { get; set; }
        public string GAKUSYU_9_5_6_3 { get; set; }
        public string GAKUSYU_9_6_0_1 { get; set; }
        public string GAKUSYU_9_6_0_2 { get; set; }
        public string GAKUSYU_9_6_0_3 { get; set; }
        public string GAKUSYU_9_6_1_1 { get; set; }
        public string GAKUSYU_9_6_1_2 { get; set; }
        public string GAKUSYU_9_6_1_3 { get; set; }
        public string GAKUSYU_9_6_2_1 { get; set; }
        public string GAKUSYU_9_6_2_2 { get; set; }
        public string GAKUSYU_9_6_2_3 { get; set; }
        public string GAKUSYU_9_6_3_1 { get; set; }
        public string GAKUSYU_9_6_3_2 { get; set; }
        public string GAKUSYU_9_6_3_3 { get; set; }
        public string GAKUSYU_9_6_4_1 { get; set; }
        public string GAKUSYU_9_6_4_2 { get; set; }
        public string GAKUSYU_9_6_4_3 { get; set; }
        public string GAKUSYU_9_6_5_1 { get; set; }
        public string GAKUSYU_9_6_5_2 { get; set; }
        public string GAKUSYU_9_6_5_3 { get; set; }
        public string GAKUSYU_9_6_6_1 { get; set; }
        public string GAKUSYU_9_6_6_2 { get; set; }
        /// <summary>
        /// By the same offset rule, GAKUSYU_9_6_6_3 sits at 5 × 21 + 6 × 3 + 2 = 125, the 126th
        /// property of the 9 series and the last of the 9_6 block.
        /// </summary>
        public string GAKUSYU_9_6_6_3 { get; set; }
        public string GAKUSYU_9_7_0_1 { get; set; }
        public string GAKUSYU_9_7_0_2 { get; set; }
        public string GAKUSYU_9_7_0_3 { get; set; }
        public string GAKUSYU_9_7_1_1 { get; set; }
        public string GAKUSYU_9_7_1_2 { get; set; }
        public string GAKUSYU_9_7_1_3 { get; set; }
        public string GAKUSYU_9_7_2_1 { get; set; }
        public string GAKUSYU_9_7_2_2 { get; set; }
        public string GAKUSYU_9_7_2_3 { get; set; }
        public string GAKUSYU_9_7_3_1 { get; set; }
        public string GAKUSYU_9_7_3_2 { get; set; }
        public string GAKUSYU_9_7_3_3 { get; set; }
        public string GAKUSYU_9_7_4_1 { get; set; }
        public string GAKUSYU_9_7_4_2 { get; set; }
        public string GAKUSYU_9_7_4_3 { get; set; }
        public string GAKUSYU_9_7_5_1 { get; set; }
        public string GAKUSYU_9_7_5_2 { get; set; }
        public string GAKUSYU_9_7_5_3 { get; set; }
        public string GAKUSYU_9_7_6_1 { get; set; }
        public string GAKUSYU_9_7_6_2 { get; set; }
        public string GAKUSYU_9_7_6_3 { get; set; }
        public string GAKUSYU_9_8_0_1 { get; set; }
        public string GAKUSYU_9_8_0_2 { get; set; }
        public string GAKUSYU_9_8_0_3 { get; set; }
        public string GAKUSYU_9_8_1_1 { get; set; }
        public string GAKUSYU_9_8_1_2 { get; set; }
        public string GAKUSYU_9_8_1_3 { get; set; }
        public string GAKUSYU_9_8_2_1 { get; set; }
        public string GAKUSYU_9_8_2_2 { get; set; }
        public string GAKUSYU_9_8_2_3 { get; set; }
        public string GAKUSYU_9_8_3_1 { get; set; }
        public string GAKUSYU_9_8_3_2 { get; set; }
        public string GAKUSYU_9_8_3_3 { get; set; }
        public string GAKUSYU_9_8_4_1 { get; set; }
        public string GAKUSYU_9_8_4_2 { get; set; }
        public string GAKUSYU_9_8_4_3 { get; set; }
        public string GAKUSYU_9_8_5_1 { get; set; }
        public string GAKUSYU_9_8_5_2 { get; set; }
        public string GAKUSYU_9_8_5_3 { get; set; }
        public string GAKUSYU_9_8_6_1 { get; set; }
        public string GAKUSYU_9_8_6_2 { get; set; }
        public string GAKUSYU_9_8_6_3 { get; set; }
        public string GAKUSYU_9_9_0_1 { get; set; }
        public string GAKUSYU_9_9_0_2 { get; set; }
        public string GAKUSYU_9_9_0_3 { get; set; }
        public string GAKUSYU_9_9_1_1 { get; set; }
        public string GAKUSYU_9_9_1_2 { get; set; }
        public string GAKUSYU_9_9_1_3 { get; set; }
        public string GAKUSYU_9_9_2_1 { get; set; }
        public string GAKUSYU_9_9_2_2 { get; set; }
        public string GAKUSYU_9_9_2_3 { get; set; }
        public string GAKUSYU_9_9_3_1 { get; set; }
        public string GAKUSYU_9_9_3_2 { get; set; }
        public string GAKUSYU_9_9_3_3 { get; set; }
        public string GAKUSYU_9_9_4_1 { get; set; }
        public string GAKUSYU_9_9_4_2 { get; set; }
        public string GAKUSYU_9_9_4_3 { get; set; }
        public string GAKUSYU_9_9_5_1 { get; set; }
        public string GAKUSYU_9_9_5_2 { get; set; }
        public string GAKUSYU_9_9_5_3 { get; set; }
        public string GAKUSYU_9_9_6_1 { get; set; }
        public string GAKUSYU_9_9_6_2 { get; set; }
        /// <summary>
        /// GAKUSYU_9_9_6_3 is the last GAKUSYU property. Its offset 8 × 21 + 6 × 3 + 2 = 188
        /// matches the 189-entry count of the 9 series.
        /// </summary>
        public string GAKUSYU_9_9_6_3 { get; set; }

        /// <summary>
        /// KODO names carry three indices. The first runs 1 through 15, the second takes only 1, 2,
        /// 3 and 9, and the last takes 1, 2 and 3, so each first index owns 4 × 3 = 12 properties
        /// and the family totals 15 × 12 = 180. For first indices 1 to 10, each trio is declared in
        /// ascending final-index order.
        /// </summary>
        public string KODO_1_1_1 { get; set; }
        public string KODO_1_1_2 { get; set; }
        public string KODO_1_1_3 { get; set; }
        public string KODO_1_2_1 { get; set; }
        public string KODO_1_2_2 { get; set; }
        public string KODO_1_2_3 { get; set; }
        public string KODO_1_3_1 { get; set; }
        public string KODO_1_3_2 { get; set; }
        public string KODO_1_3_3 { get; set; }
        /// <summary>
        /// In every KODO block the second index jumps from 3 to 9. A name built from a plain 1-to-4
        /// counter would give KODO_1_4_1, which is not declared, so the fourth slot has to be
        /// spelled with 9.
        /// </summary>
        public string KODO_1_9_1 { get; set; }
        public string KODO_1_9_2 { get; set; }
        public string KODO_1_9_3 { get; set; }
        public string KODO_2_1_1 { get; set; }
        public string KODO_2_1_2 { get; set; }
        public string KODO_2_1_3 { get; set; }
        public string KODO_2_2_1 { get; set; }
        public string KODO_2_2_2 { get; set; }
        public string KODO_2_2_3 { get; set; }
        public string KODO_2_3_1 { get; set; }
        public string KODO_2_3_2 { get; set; }
        public string KODO_2_3_3 { get; set; }
        public string KODO_2_9_1 { get; set; }
        public string KODO_2_9_2 { get; set; }
        public string KODO_2_9_3 { get; set; }
        public string KODO_3_1_1 { get; set; }
        public string KODO_3_1_2 { get; set; }
        public string KODO_3_1_3 { get; set; }
        public string KODO_3_2_1 { get; set; }
        public string KODO_3_2_2 { get; set; }
        public string KODO_3_2_3 { get; set; }
        public string KODO_3_3_1 { get; set; }
        public string KODO_3_3_2 { get; set; }
        public string KODO_3_3_3 { get; set; }
        public string KODO_3_9_1 { get; set; }
        public string KODO_3_9_2 { get; set; }
        public string KODO_3_9_3 { get; set; }
        /// <summary>
        /// For first indices up to 10, KODO_a_b_c sits at offset (a − 1) × 12 + slot × 3 + (c − 1)
        /// from KODO_1_1_1, where slot maps second index 1, 2, 3 and 9 to 0, 1, 2 and 3. KODO_4_1_1
        /// is therefore at 3 × 12 = 36.
        /// </summary>
        public string KODO_4_1_1 { get; set; }
        public string KODO_4_1_2 { get; set; }
        public string KODO_4_1_3 { get; set; }
        public string KODO_4_2_1 { get; set; }
        public string KODO_4_2_2 { get; set; }
        public string KODO_4_2_3 { get; set; }
        public string KODO_4_3_1 { get; set; }
        public string KODO_4_3_2 { get; set; }
        public string KODO_4_3_3 { get; set; }
        public string KODO_4_9_1 { get; set; }
        public string KODO_4_9_2 { get; set; }
        public string KODO_4_9_3 { get; set; }
        public string KODO_5_1_1 { get; set; }
        public string KODO_5_1_2 { get; set; }
        public string KODO_5_1_3 { get; set; }
        public string KODO_5_2_1 { get; set; }
        public string KODO_5_2_2 { get; set; }
        public string KODO_5_2_3 { get; set; }
        public string KODO_5_3_1 { get; set; }
        public string KODO_5_3_2 { get; set; }
        public string KODO_5_3_3 { get; set; }
        public string KODO_5_9_1 { get; set; }
        public string KODO_5_9_2 { get; set; }
        public string KODO_5_9_3 { get; set; }
        public string KODO_6_1_1 { get; set; }
        public string KODO_6_1_2 { get; set; }
        public string KODO_6_1_3 { get; set; }
        public string KODO_6_2_1 { get; set; }
        public string KODO_6_2_2 { get; set; }
        public string KODO_6_2_3 { get; set; }
        public string KODO_6_3_1 { get; set; }
        public string KODO_6_3_2 { get; set; }
        public string KODO_6_3_3 { get; set; }
        public string KODO_6_9_1 { get; set; }
        public string KODO_6_9_2 { get; set; }
        public string KODO_6_9_3 { get; set; }
        public string KODO_7_1_1 { get; set; }
        public string KODO_7_1_2 { get; set; }
        public string KODO_7_1_3 { get; set; }
        public string KODO_7_2_1 { get; set; }
        public string KODO_7_2_2 { get; set; }
        public string KODO_7_2_3 { get; set; }
        public string KODO_7_3_1 { get; set; }
        public string KODO_7_3_2 { get; set; }
        public string KODO_7_3_3 { get; set; }
        public string KODO_7_9_1 { get; set; }
        public string KODO_7_9_2 { get; set; }
        public string KODO_7_9_3 { get; set; }
        public string KODO_8_1_1 { get; set; }
        public string KODO_8_1_2 { get; set; }
        public string KODO_8_1_3 { get; set; }
        public string KODO_8_2_1 { get; set; }
        public string KODO_8_2_2 { get; set; }
        public string KODO_8_2_3 { get; set; }
        public string KODO_8_3_1 { get; set; }
        public string KODO_8_3_2 { get; set; }
        public string KODO_8_3_3 { get; set; }
        public string KODO_8_9_1 { get; set; }
        public string KODO_8_9_2 { get; set; }
        public string KODO_8_9_3 { get; set; }
        public string KODO_9_1_1 { get; set; }
        public string KODO_9_1_2 { get; set; }
        public string KODO_9_1_3 { get; set; }
        public string KODO_9_2_1 { get; set; }
        public string KODO_9_2_2 { get; set; }
        public string KODO_9_2_3 { get; set; }
        public string KODO_9_3_1 { get; set; }
        public string KODO_9_3_2 { get; set; }
        public string KODO_9_3_3 { get; set; }
        public string KODO_9_9_1 { get; set; }
        public string KODO_9_9_2 { get; set; }
        public string KODO_9_9_3 { get; set; }
        public string KODO_10_1_1 { get; set; }
        public string KODO_10_1_2 { get; set; }
        public string KODO_10_1_3 { get; set; }
        public string KODO_10_2_1 { get; set; }
        public string KODO_10_2_2 { get; set; }
        public string KODO_10_2_3 { get; set; }
        public string KODO_10_3_1 { get; set; }
        public string KODO_10_3_2 { get; set; }
        public string KODO_10_3_3 { get; set; }
        public string KODO_10_9_1 { get; set; }
        public string KODO_10_9_2 { get; set; }
        public string KODO_10_9_3 { get; set; }
        /// <summary>
        /// From KODO_11 through KODO_15, each trio is declared in descending final-index order, 3
        /// then 2 then 1. This changes only where a property sits in the source, not its name, type
        /// or behaviour, so code that reads or writes these properties by name sees no difference.
        /// In the offset formula, c − 1 becomes 3 − c for these blocks: KODO_11_1_3 sits at 10 × 12
        /// + 0 + 0 = 120.
        /// </summary>
        public string KODO_11_1_3 { get; set; }
        public string KODO_11_1_2 { get; set; }
        public string KODO_11_1_1 { get; set; }
        public string KODO_11_2_3 { get; set; }
        public string KODO_11_2_2 { get; set; }
        public string KODO_11_2_1 { get; set; }
        public string KODO_11_3_3 { get; set; }
        public string KODO_11_3_2 { get; set; }
        public string KODO_11_3_1 { get; set; }
        public string KODO_11_9_3 { get; set; }
        public string KODO_11_9_2 { get; set; }
        public string KODO_11_9_1 { get; set; }
        public string KODO_12_1_3 { get; set; }
        public string KODO_12_1_2 { get; set; }
        public string KODO_12_1_1 { get; set; }
        public string KODO_12_2_3 { get; set; }
        public string KODO_12_2_2 { get; set; }
        public string KODO_12_2_1 { get; set; }
        public string KODO_12_3_3 { get; set; }
        public string KODO_12_3_2 { get; set; }
        public string KODO_12_3_1 { get; set; }
        public string KODO_12_9_3 { get; set; }
        public string KODO_12_9_2 { get; set; }
        public string KODO_12_9_1 { get; set; }
        public string KODO_13_1_3 { get; set; }
        public string KODO_13_1_2 { get; set; }
        public string KODO_13_1_1 { get; set; }
        public string KODO_13_2_3 { get; set; }
        public string KODO_13_2_2 { get; set; }
        public string KODO_13_2_1 { get; set; }
        public string KODO_13_3_3 { get; set; }
        public string KODO_13_3_2 { get; set; }
        public string KODO_13_3_1 { get; set; }
        public string KODO_13_9_3 { get; set; }
        public string KODO_13_9_2 { get; set; }
        public string KODO_13_9_1 { get; set; }
        public string KODO_14_1_3 { get; set; }
        public string KODO_14_1_2 { get; set; }
        public string KODO_14_1_1 { get; set; }
        public string KODO_14_2_3 { get; set; }
        public string KODO_14_2_2 { get; set; }
        public string KODO_14_2_1 { get; set; }
        public string KODO_14_3_3 { get; set; }
        public string KODO_14_3_2 { get; set; }
        public string KODO_14_3_1 { get; set; }
        public string KODO_14_9_3 { get; set; }
        public string KODO_14_9_2 { get; set; }
        public string KODO_14_9_1 { get; set; }
        public string KODO_15_1_3 { get; set; }
        public string KODO_15_1_2 { get; set; }
        /// <summary>
        /// KODO_15_1_1 shows the descending form of the offset: 14 × 12 + 0 × 3 + (3 − 1) = 170.
        /// </summary>
        public string KODO_15_1_1 { get; set; }
        public string KODO_15_2_3 { get; set; }
        public string KODO_15_2_2 { get; set; }
        public string KODO_15_2_1 { get; set; }
        public string KODO_15_3_3 { get; set; }
        public string KODO_15_3_2 { get; set; }
        public string KODO_15_3_1 { get; set; }
        public string KODO_15_9_3 { get; set; }
        public string KODO_15_9_2 { get; set; }
        /// <summary>
        /// KODO_15_9_1 closes the family at offset 14 × 12 + 3 × 3 + 2 = 179, the 180th KODO
        /// property.
        /// </summary>
        public string KODO_15_9_1 { get; set; }

        /// <summary>
        /// CUSTOM_NAIYO names carry two indices. The first runs 1 through 7 and the second takes 1,
        /// 2, 3 and 9, the same four values as the KODO middle index, giving 7 × 4 = 28 properties
        /// declared in ascending order.
        /// </summary>
        public string CUSTOM_NAIYO_1_1 { get; set; }
        public string CUSTOM_NAIYO_1_2 { get; set; }
        public string CUSTOM_NAIYO_1_3 { get; set; }
        /// <summary>
        /// As in KODO, the fourth value is 9 rather than 4. CUSTOM_NAIYO_1_4 does not exist, so a
        /// name built from a 1-to-4 counter would match no property here.
        /// </summary>
        public string CUSTOM_NAIYO_1_9 { get; set; }
        public string CUSTOM_NAIYO_2_1 { get; set; }
        public string CUSTOM_NAIYO_2_2 { get; set; }
        public string CUSTOM_NAIYO_2_3 { get; set; }
        public string CUSTOM_NAIYO_2_9 { get; set; }
        public string CUSTOM_NAIYO_3_1 { get; set; }
        public string CUSTOM_NAIYO_3_2 { get; set; }
        public string CUSTOM_NAIYO_3_3 { get; set; }
        public string CUSTOM_NAIYO_3_9 { get; set; }
        public string CUSTOM_NAIYO_4_1 { get; set; }
        public string CUSTOM_NAIYO_4_2 { get; set; }
        public string CUSTOM_NAIYO_4_3 { get; set; }
        public string CUSTOM_NAIYO_4_9 { get; set; }
        public string CUSTOM_NAIYO_5_1 { get; set; }
        public string CUSTOM_NAIYO_5_2 { get; set; }
        public string CUSTOM_NAIYO_5_3 { get; set; }
        public string CUSTOM_NAIYO_5_9 { get; set; }
        public string CUSTOM_NAIYO_6_1 { get; set; }
        public string CUSTOM_NAIYO_6_2 { get; set; }
        public string CUSTOM_NAIYO_6_3 { get; set; }
        public string CUSTOM_NAIYO_6_9 { get; set; }
        /// <summary>
        /// The 7 block ends the family. CUSTOM_NAIYO_a_s sits at offset (a − 1) × 4 + slot from
        /// CUSTOM_NAIYO_1_1, so CUSTOM_NAIYO_7_1 through CUSTOM_NAIYO_7_9 take offsets 24 to 27,
        /// the last four of the 28.
        /// </summary>
        public string CUSTOM_NAIYO_7_1 { get; set; }
        public string CUSTOM_NAIYO_7_2 { get; set; }
        public string CUSTOM_NAIYO_7_3 { get; set; }
        public string CUSTOM_NAIYO_7_9 { get; set; }
    }
}
