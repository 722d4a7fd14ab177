/*
 * TuutiSidoData, as declared here, only holds values: every member is a public string
 * auto-property that keeps exactly what a caller assigns and gives it back unchanged. Nothing
 * computes, converts, validates or cross-checks a value. The properties form families by name
 * prefix: GAKUSYU_ABC, GAKUSYU_SABC, SOGO, TOKUBETU, KODO and KODO_NUM. Within each family the
 * trailing numbers follow a regular grid, which is described at each group. No declaration has an
 * initializer, so a property reads as null until something assigns it, and no member depends on
 * another, so they may be set and read in any order.
 */
namespace zaltaZo.Data.Entities
{
   public partial class TuutiSidoData
    {
        /// <summary>
        /// The GAKUSYU_ABC properties here start at 3_4 and run through 3_9, then 9_1 through 9_9,
        /// 89 properties in all. Nothing in the type limits a value to any set of codes. A reader
        /// must therefore treat each one as an arbitrary string that may be null, empty or
        /// whitespace, because the auto-property setter stores it without trimming or checking.
        /// </summary>
        public string GAKUSYU_ABC_3_4_0 { get; set; }
        public string GAKUSYU_ABC_3_4_1 { get; set; }
        public string GAKUSYU_ABC_3_4_2 { get; set; }
        public string GAKUSYU_ABC_3_4_3 { get; set; }
        public string GAKUSYU_ABC_3_4_4 { get; set; }
        /// <summary>
        /// Each group ends with a property whose last number is 9, right after the run of
        /// consecutive numbers. A loop that builds these names from indices has to add 9
        /// separately, because counting 0 to 4 and stopping would skip it.
        /// </summary>
        public string GAKUSYU_ABC_3_4_9 { get; set; }
        /// <summary>
        /// The 3_5 group is shorter than its neighbours: its last number goes 0, 1, 2, 3 and then
        /// 9, with no 4. It has five properties, against six in 3_4 and 3_6, so code that walks
        /// these names by index must not assume the same shape for every middle number.
        /// </summary>
        public string GAKUSYU_ABC_3_5_0 { get; set; }
        public string GAKUSYU_ABC_3_5_1 { get; set; }
        public string GAKUSYU_ABC_3_5_2 { get; set; }
        public string GAKUSYU_ABC_3_5_3 { get; set; }
        public string GAKUSYU_ABC_3_5_9 { get; set; }
        /// <summary>
        /// From 3_6 through 3_9 the groups return to six properties each, with last numbers 0
        /// through 4 and then 9. From middle number 4 onward, the leading-3 block has the same
        /// shape as the leading-3 block of GAKUSYU_SABC below.
        /// </summary>
        public string GAKUSYU_ABC_3_6_0 { get; set; }
        public string GAKUSYU_ABC_3_6_1 { get; set; }
        public string GAKUSYU_ABC_3_6_2 { get; set; }
        public string GAKUSYU_ABC_3_6_3 { get; set; }
        public string GAKUSYU_ABC_3_6_4 { get; set; }
        public string GAKUSYU_ABC_3_6_9 { get; set; }
        public string GAKUSYU_ABC_3_7_0 { get; set; }
        public string GAKUSYU_ABC_3_7_1 { get; set; }
        public string GAKUSYU_ABC_3_7_2 { get; set; }
        public string GAKUSYU_ABC_3_7_3 { get; set; }
        public string GAKUSYU_ABC_3_7_4 { get; set; }
        public string GAKUSYU_ABC_3_7_9 { get; set; }
        public string GAKUSYU_ABC_3_8_0 { get; set; }
        public string GAKUSYU_ABC_3_8_1 { get; set; }
        public string GAKUSYU_ABC_3_8_2 { get; set; }
        public string GAKUSYU_ABC_3_8_3 { get; set; }
        public string GAKUSYU_ABC_3_8_4 { get; set; }
        public string GAKUSYU_ABC_3_8_9 { get; set; }
        public string GAKUSYU_ABC_3_9_0 { get; set; }
        public string GAKUSYU_ABC_3_9_1 { get; set; }
        public string GAKUSYU_ABC_3_9_2 { get; set; }
        public string GAKUSYU_ABC_3_9_3 { get; set; }
        public string GAKUSYU_ABC_3_9_4 { get; set; }
        public string GAKUSYU_ABC_3_9_9 { get; set; }
        /// <summary>
        /// The 9_1 group is the longest here: last numbers 0 through 5 and then 9, seven
        /// properties. It is the only ABC group with a _5 property. The whole leading-9 block (7 +
        /// 6 + 6 + 6 + 5 + 6 + 6 + 6 + 6 = 54 properties) matches the grid that every leading
        /// number uses in GAKUSYU_SABC.
        /// </summary>
        public string GAKUSYU_ABC_9_1_0 { get; set; }
        public string GAKUSYU_ABC_9_1_1 { get; set; }
        public string GAKUSYU_ABC_9_1_2 { get; set; }
        public string GAKUSYU_ABC_9_1_3 { get; set; }
        public string GAKUSYU_ABC_9_1_4 { get; set; }
        public string GAKUSYU_ABC_9_1_5 { get; set; }
        public string GAKUSYU_ABC_9_1_9 { get; set; }
        /// <summary>
        /// The groups 9_2 through 9_4 go back to the six-property shape, 0 through 4 plus 9.
        /// </summary>
        public string GAKUSYU_ABC_9_2_0 { get; set; }
        public string GAKUSYU_ABC_9_2_1 { get; set; }
        public string GAKUSYU_ABC_9_2_2 { get; set; }
        public string GAKUSYU_ABC_9_2_3 { get; set; }
        public string GAKUSYU_ABC_9_2_4 { get; set; }
        public string GAKUSYU_ABC_9_2_9 { get; set; }
        public string GAKUSYU_ABC_9_3_0 { get; set; }
        public string GAKUSYU_ABC_9_3_1 { get; set; }
        public string GAKUSYU_ABC_9_3_2 { get; set; }
        public string GAKUSYU_ABC_9_3_3 { get; set; }
        public string GAKUSYU_ABC_9_3_4 { get; set; }
        public string GAKUSYU_ABC_9_3_9 { get; set; }
        public string GAKUSYU_ABC_9_4_0 { get; set; }
        public string GAKUSYU_ABC_9_4_1 { get; set; }
        public string GAKUSYU_ABC_9_4_2 { get; set; }
        public string GAKUSYU_ABC_9_4_3 { get; set; }
        public string GAKUSYU_ABC_9_4_4 { get; set; }
        public string GAKUSYU_ABC_9_4_9 { get; set; }
        /// <summary>
        /// Like 3_5, the 9_5 group stops at 3 before its 9, which gives five properties, so there
        /// is no GAKUSYU_ABC_9_5_4.
        /// </summary>
        public string GAKUSYU_ABC_9_5_0 { get; set; }
        public string GAKUSYU_ABC_9_5_1 { get; set; }
        public string GAKUSYU_ABC_9_5_2 { get; set; }
        public string GAKUSYU_ABC_9_5_3 { get; set; }
        public string GAKUSYU_ABC_9_5_9 { get; set; }
        /// <summary>
        /// The groups 9_6 through 9_9 each hold 0 through 4 and then 9, which completes the ABC
        /// family.
        /// </summary>
        public string GAKUSYU_ABC_9_6_0 { get; set; }
        public string GAKUSYU_ABC_9_6_1 { get; set; }
        public string GAKUSYU_ABC_9_6_2 { get; set; }
        public string GAKUSYU_ABC_9_6_3 { get; set; }
        public string GAKUSYU_ABC_9_6_4 { get; set; }
        public string GAKUSYU_ABC_9_6_9 { get; set; }
        public string GAKUSYU_ABC_9_7_0 { get; set; }
        public string GAKUSYU_ABC_9_7_1 { get; set; }
        public string GAKUSYU_ABC_9_7_2 { get; set; }
        public string GAKUSYU_ABC_9_7_3 { get; set; }
        public string GAKUSYU_ABC_9_7_4 { get; set; }
        public string GAKUSYU_ABC_9_7_9 { get; set; }
        public string GAKUSYU_ABC_9_8_0 { get; set; }
        public string GAKUSYU_ABC_9_8_1 { get; set; }
        public string GAKUSYU_ABC_9_8_2 { get; set; }
        public string GAKUSYU_ABC_9_8_3 { get; set; }
        public string GAKUSYU_ABC_9_8_4 { get; set; }
        public string GAKUSYU_ABC_9_8_9 { get; set; }
        public string GAKUSYU_ABC_9_9_0 { get; set; }
        public string GAKUSYU_ABC_9_9_1 { get; set; }
        public string GAKUSYU_ABC_9_9_2 { get; set; }
        public string GAKUSYU_ABC_9_9_3 { get; set; }
        public string GAKUSYU_ABC_9_9_4 { get; set; }
        public string GAKUSYU_ABC_9_9_9 { get; set; }
        /// <summary>
        /// GAKUSYU_SABC repeats one grid for each leading number 1, 2, 3 and 9. The middle numbers
        /// run 1 through 9. Middle 1 has last numbers 0 to 5 plus 9, middle 5 has 0 to 3 plus 9,
        /// and every other middle has 0 to 4 plus 9. That gives 7 + 6×3 + 5 + 6×4 = 54 properties
        /// per leading number, and 216 in the family.
        /// </summary>
        public string GAKUSYU_SABC_1_1_0 { get; set; }
        public string GAKUSYU_SABC_1_1_1 { get; set; }
        public string GAKUSYU_SABC_1_1_2 { get; set; }
        public string GAKUSYU_SABC_1_1_3 { get; set; }
        public string GAKUSYU_SABC_1_1_4 { get; set; }
        public string GAKUSYU_SABC_1_1_5 { get; set; }
        /// <summary>
        /// SABC 1_1_9 closes the seven-property middle-1 group. The same seven-property shape, with
        /// a _5 entry, recurs at 2_1, 3_1 and 9_1 and nowhere else in this family.
        /// </summary>
        public string GAKUSYU_SABC_1_1_9 { get; set; }
        public string GAKUSYU_SABC_1_2_0 { get; set; }
        public string GAKUSYU_SABC_1_2_1 { get; set; }
        public string GAKUSYU_SABC_1_2_2 { get; set; }
        public string GAKUSYU_SABC_1_2_3 { get; set; }
        public string GAKUSYU_SABC_1_2_4 { get; set; }
        public string GAKUSYU_SABC_1_2_9 { get; set; }
        public string GAKUSYU_SABC_1_3_0 { get; set; }
        public string GAKUSYU_SABC_1_3_1 { get; set; }
        public string GAKUSYU_SABC_1_3_2 { get; set; }
        public string GAKUSYU_SABC_1_3_3 { get; set; }
        public string GAKUSYU_SABC_1_3_4 { get; set; }
        public string GAKUSYU_SABC_1_3_9 { get; set; }
        /// <summary>
        /// Middles 2, 3 and 4 each have six properties, so 1_4_9 is followed directly by the
        /// shorter 1_5 group.
        /// </summary>
        public string GAKUSYU_SABC_1_4_0 { get; set; }
        public string GAKUSYU_SABC_1_4_1 { get; set; }
        public string GAKUSYU_SABC_1_4_2 { get; set; }
        public string GAKUSYU_SABC_1_4_3 { get; set; }
        public string GAKUSYU_SABC_1_4_4 { get; set; }
        public string GAKUSYU_SABC_1_4_9 { get; set; }
        /// <summary>
        /// The 1_5 group has no _4 entry, like the other middle-5 groups, so 1_5_3 is followed
        /// directly by 1_5_9.
        /// </summary>
        public string GAKUSYU_SABC_1_5_0 { get; set; }
        public string GAKUSYU_SABC_1_5_1 { get; set; }
        public string GAKUSYU_SABC_1_5_2 { get; set; }
        public string GAKUSYU_SABC_1_5_3 { get; set; }
        public string GAKUSYU_SABC_1_5_9 { get; set; }
        public string GAKUSYU_SABC_1_6_0 { get; set; }
        public string GAKUSYU_SABC_1_6_1 { get; set; }
        public string GAKUSYU_SABC_1_6_2 { get; set; }
        public string GAKUSYU_SABC_1_6_3 { get; set; }
        public string GAKUSYU_SABC_1_6_4 { get; set; }
        public string GAKUSYU_SABC_1_6_9 { get; set; }
        public string GAKUSYU_SABC_1_7_0 { get; set; }
        public string GAKUSYU_SABC_1_7_1 { get; set; }
        public string GAKUSYU_SABC_1_7_2 { get; set; }
        public string GAKUSYU_SABC_1_7_3 { get; set; }
        public string GAKUSYU_SABC_1_7_4 { get; set; }
        public string GAKUSYU_SABC_1_7_9 { get; set; }
        public string GAKUSYU_SABC_1_8_0 { get; set; }
        public string GAKUSYU_SABC_1_8_1 { get; set; }
        public string GAKUSYU_SABC_1_8_2 { get; set; }
        public string GAKUSYU_SABC_1_8_3 { get; set; }
        public string GAKUSYU_SABC_1_8_4 { get; set; }
        public string GAKUSYU_SABC_1_8_9 { get; set; }
        public string GAKUSYU_SABC_1_9_0 { get; set; }
        public string GAKUSYU_SABC_1_9_1 { get; set; }
        public string GAKUSYU_SABC_1_9_2 { get; set; }
        public string GAKUSYU_SABC_1_9_3 { get; set; }
        public string GAKUSYU_SABC_1_9_4 { get; set; }
        public string GAKUSYU_SABC_1_9_9 { get; set; }
        /// <summary>
        /// The leading-2 block repeats the leading-1 grid exactly. Any trailing pair that exists
        /// under SABC_1 also exists under SABC_2, so code that maps between the two blocks by
        /// swapping the leading number always finds a partner property in this class.
        /// </summary>
        public string GAKUSYU_SABC_2_1_0 { get; set; }
        public string GAKUSYU_SABC_2_1_1 { get; set; }
        public string GAKUSYU_SABC_2_1_2 { get; set; }
        public string GAKUSYU_SABC_2_1_3 { get; set; }
        public string GAKUSYU_SABC_2_1_4 { get; set; }
        public string GAKUSYU_SABC_2_1_5 { get; set; }
        public string GAKUSYU_SABC_2_1_9 { get; set; }
        public string GAKUSYU_SABC_2_2_0 { get; set; }
        public string GAKUSYU_SABC_2_2_1 { get; set; }
        public string GAKUSYU_SABC_2_2_2 { get; set; }
        public string GAKUSYU_SABC_2_2_3 { get; set; }
        public string GAKUSYU_SABC_2_2_4 { get; set; }
        public string GAKUSYU_SABC_2_2_9 { get; set; }
        public string GAKUSYU_SABC_2_3_0 { get; set; }
        public string GAKUSYU_SABC_2_3_1 { get; set; }
        public string GAKUSYU_SABC_2_3_2 { get; set; }
        public string GAKUSYU_SABC_2_3_3 { get; set; }
        public string GAKUSYU_SABC_2_3_4 { get; set; }
        public string GAKUSYU_SABC_2_3_9 { get; set; }
        public string GAKUSYU_SABC_2_4_0 { get; set; }
        public string GAKUSYU_SABC_2_4_1 { get; set; }
        public string GAKUSYU_SABC_2_4_2 { get; set; }
        public string GAKUSYU_SABC_2_4_3 { get; set; }
        public string GAKUSYU_SABC_2_4_4 { get; set; }
        public string GAKUSYU_SABC_2_4_9 { get; set; }
        public string GAKUSYU_SABC_2_5_0 { get; set; }
        public string GAKUSYU_SABC_2_5_1 { get; set; }
        public string GAKUSYU_SABC_2_5_2 { get; set; }
        public string GAKUSYU_SABC_2_5_3 { get; set; }
        public string GAKUSYU_SABC_2_5_9 { get; set; }
        public string GAKUSYU_SABC_2_6_0 { get; set; }
        public string GAKUSYU_SABC_2_6_1 { get; set; }
        public string GAKUSYU_SABC_2_6_2 { get; set; }
        public string GAKUSYU_SABC_2_6_3 { get; set; }
        public string GAKUSYU_SABC_2_6_4 { get; set; }
        public string GAKUSYU_SABC_2_6_9 { get; set; }
        public string GAKUSYU_SABC_2_7_0 { get; set; }
        public string GAKUSYU_SABC_2_7_1 { get; set; }
        public string GAKUSYU_SABC_2_7_2 { get; set; }
        public string GAKUSYU_SABC_2_7_3 { get; set; }
        public string GAKUSYU_SABC_2_7_4 { get; set; }
        public string GAKUSYU_SABC_2_7_9 { get; set; }
        public string GAKUSYU_SABC_2_8_0 { get; set; }
        public string GAKUSYU_SABC_2_8_1 { get; set; }
        public string GAKUSYU_SABC_2_8_2 { get; set; }
        public string GAKUSYU_SABC_2_8_3 { get; set; }
        public string GAKUSYU_SABC_2_8_4 { get; set; }
        public string GAKUSYU_SABC_2_8_9 { get; set; }
        public string GAKUSYU_SABC_2_9_0 { get; set; }
        public string GAKUSYU_SABC_2_9_1 { get; set; }
        public string GAKUSYU_SABC_2_9_2 { get; set; }
        public string GAKUSYU_SABC_2_9_3 { get; set; }
        public string GAKUSYU_SABC_2_9_4 { get; set; }
        public string GAKUSYU_SABC_2_9_9 { get; set; }
        /// <summary>
        /// The leading-3 block has the same 54-property grid. From middle 4 onward, every name here
        /// also exists with the ABC prefix, for example GAKUSYU_ABC_3_4_0 and GAKUSYU_SABC_3_4_0.
        /// They are separate auto-properties with their own storage, so assigning one leaves the
        /// other as it was.
        /// </summary>
        public string GAKUSYU_SABC_3_1_0 { get; set; }
        public string GAKUSYU_SABC_3_1_1 { get; set; }
        public string GAKUSYU_SABC_3_1_2 { get; set; }
        public string GAKUSYU_SABC_3_1_3 { get; set; }
        public string GAKUSYU_SABC_3_1_4 { get; set; }
        public string GAKUSYU_SABC_3_1_5 { get; set; }
        public string GAKUSYU_SABC_3_1_9 { get; set; }
        public string GAKUSYU_SABC_3_2_0 { get; set; }
        public string GAKUSYU_SABC_3_2_1 { get; set; }
        public string GAKUSYU_SABC_3_2_2 { get; set; }
        public string GAKUSYU_SABC_3_2_3 { get; set; }
        public string GAKUSYU_SABC_3_2_4 { get; set; }
        public string GAKUSYU_SABC_3_2_9 { get; set; }
        public string GAKUSYU_SABC_3_3_0 { get; set; }
        public string GAKUSYU_SABC_3_3_1 { get; set; }
        public string GAKUSYU_SABC_3_3_2 { get; set; }
        public string GAKUSYU_SABC_3_3_3 { get; set; }
        public string GAKUSYU_SABC_3_3_4 { get; set; }
        public string GAKUSYU_SABC_3_3_9 { get; set; }
        /// <summary>
        /// This is the point where the SABC_3 names start to have ABC twins. Middles 1 to 3 of this
        /// block have no ABC counterpart in this class.
        /// </summary>
        public string GAKUSYU_SABC_3_4_0 { get; set; }
        public string GAKUSYU_SABC_3_4_1 { get; set; }
        public string GAKUSYU_SABC_3_4_2 { get; set; }
        public string GAKUSYU_SABC_3_4_3 { get; set; }
        public string GAKUSYU_SABC_3_4_4 { get; set; }
        public string GAKUSYU_SABC_3_4_9 { get; set; }
        public string GAKUSYU_SABC_3_5_0 { get; set; }
        public string GAKUSYU_SABC_3_5_1 { get; set; }
        public string GAKUSYU_SABC_3_5_2 { get; set; }
        public string GAKUSYU_SABC_3_5_3 { get; set; }
        public string GAKUSYU_SABC_3_5_9 { get; set; }
        public string GAKUSYU_SABC_3_6_0 { get; set; }
        public string GAKUSYU_SABC_3_6_1 { get; set; }
        public string GAKUSYU_SABC_3_6_2 { get; set; }
        public string GAKUSYU_SABC_3_6_3 { get; set; }
        public string GAKUSYU_SABC_3_6_4 { get; set; }
        public string GAKUSYU_SABC_3_6_9 { get; set; }
        public string GAKUSYU_SABC_3_7_0 { get; set; }
        public string GAKUSYU_SABC_3_7_1 { get; set; }
        public string GAKUSYU_SABC_3_7_2 { get; set; }
        public string GAKUSYU_SABC_3_7_3 { get; set; }
        public string GAKUSYU_SABC_3_7_4 { get; set; }
        public string GAKUSYU_SABC_3_7_9 { get; set; }
        public string GAKUSYU_SABC_3_8_0 { get; set; }
        public string GAKUSYU_SABC_3_8_1 { get; set; }
        public string GAKUSYU_SABC_3_8_2 { get; set; }
        public string GAKUSYU_SABC_3_8_3 { get; set; }
        public string GAKUSYU_SABC_3_8_4 { get; set; }
        public string GAKUSYU_SABC_3_8_9 { get; set; }
        public string GAKUSYU_SABC_3_9_0 { get; set; }
        public string GAKUSYU_SABC_3_9_1 { get; set; }
        public string GAKUSYU_SABC_3_9_2 { get; set; }
        public string GAKUSYU_SABC_3_9_3 { get; set; }
        public string GAKUSYU_SABC_3_9_4 { get; set; }
        public string GAKUSYU_SABC_3_9_9 { get; set; }
        /// <summary>
        /// The leading-9 block repeats the grid once more. Every name in it has a GAKUSYU_ABC_9
        /// twin, again stored separately, so the two sets can hold different values or be null
        /// independently.
        /// </summary>
        public string GAKUSYU_SABC_9_1_0 { get; set; }
        public string GAKUSYU_SABC_9_1_1 { get; set; }
        public string GAKUSYU_SABC_9_1_2 { get; set; }
        public string GAKUSYU_SABC_9_1_3 { get; set; }
        public string GAKUSYU_SABC_9_1_4 { get; set; }
        public string GAKUSYU_SABC_9_1_5 { get; set; }
        public string GAKUSYU_SABC_9_1_9 { get; set; }
        public string GAKUSYU_SABC_9_2_0 { get; set; }
        public string GAKUSYU_SABC_9_2_1 { get; set; }
        public string GAKUSYU_SABC_9_2_2 { get; set; }
        public string GAKUSYU_SABC_9_2_3 { get; set; }
        public string GAKUSYU_SABC_9_2_4 { get; set; }
        public string GAKUSYU_SABC_9_2_9 { get; set; }
        public string GAKUSYU_SABC_9_3_0 { get; set; }
        public string GAKUSYU_SABC_9_3_1 { get; set; }
        public string GAKUSYU_SABC_9_3_2 { get; set; }
        public string GAKUSYU_SABC_9_3_3 { get; set; }
        public string GAKUSYU_SABC_9_3_4 { get; set; }
        public string GAKUSYU_SABC_9_3_9 { get; set; }
        public string GAKUSYU_SABC_9_4_0 { get; set; }
        public string GAKUSYU_SABC_9_4_1 { get; set; }
        public string GAKUSYU_SABC_9_4_2 { get; set; }
        public string GAKUSYU_SABC_9_4_3 { get; set; }
        public string GAKUSYU_SABC_9_4_4 { get; set; }
        public string GAKUSYU_SABC_9_4_9 { get; set; }
        public string GAKUSYU_SABC_9_5_0 { get; set; }
        public string GAKUSYU_SABC_9_5_1 { get; set; }
        public string GAKUSYU_SABC_9_5_2 { get; set; }
        public string GAKUSYU_SABC_9_5_3 { get; set; }
        public string GAKUSYU_SABC_9_5_9 { get; set; }
        public string GAKUSYU_SABC_9_6_0 { get; set; }
        public string GAKUSYU_SABC_9_6_1 { get; set; }
        public string GAKUSYU_SABC_9_6_2 { get; set; }
        public string GAKUSYU_SABC_9_6_3 { get; set; }
        public string GAKUSYU_SABC_9_6_4 { get; set; }
        public string GAKUSYU_SABC_9_6_9 { get; set; }
        public string GAKUSYU_SABC_9_7_0 { get; set; }
        public string GAKUSYU_SABC_9_7_1 { get; set; }
        public string GAKUSYU_SABC_9_7_2 { get; set; }
        public string GAKUSYU_SABC_9_7_3 { get; set; }
        public string GAKUSYU_SABC_9_7_4 { get; set; }
        public string GAKUSYU_SABC_9_7_9 { get; set; }
        public string GAKUSYU_SABC_9_8_0 { get; set; }
        public string GAKUSYU_SABC_9_8_1 { get; set; }
        public string GAKUSYU_SABC_9_8_2 { get; set; }
        public string GAKUSYU_SABC_9_8_3 { get; set; }
        public string GAKUSYU_SABC_9_8_4 { get; set; }
        public string GAKUSYU_SABC_9_8_9 { get; set; }
        /// <summary>
        /// GAKUSYU_SABC_9_9_9 is the last entry of the SABC grid. The properties after it use
        /// shorter names with fewer numeric parts.
        /// </summary>
        public string GAKUSYU_SABC_9_9_0 { get; set; }
        public string GAKUSYU_SABC_9_9_1 { get; set; }
        public string GAKUSYU_SABC_9_9_2 { get; set; }
        public string GAKUSYU_SABC_9_9_3 { get; set; }
        public string GAKUSYU_SABC_9_9_4 { get; set; }
        public string GAKUSYU_SABC_9_9_9 { get; set; }
        /// <summary>
        /// SOGO has three numbered sets, 1 to 3, each with GAKUSYU, HYOKA and KANTEN, nine
        /// properties in all. Nothing ties the three members of a set together, so a set can be
        /// partly filled, with the rest still null.
        /// </summary>
        public string SOGO_1_GAKUSYU { get; set; }
        public string SOGO_1_HYOKA { get; set; }
        public string SOGO_1_KANTEN { get; set; }
        public string SOGO_2_GAKUSYU { get; set; }
        public string SOGO_2_HYOKA { get; set; }
        public string SOGO_2_KANTEN { get; set; }
        public string SOGO_3_GAKUSYU { get; set; }
        public string SOGO_3_HYOKA { get; set; }
        public string SOGO_3_KANTEN { get; set; }
        /// <summary>
        /// CLUB, GAKKYU, GYOJI and JIDOKAI each have a plain TOKUBETU value for 1 to 3 and a KANTEN
        /// value for 1 to 3. A value and its KANTEN are separate properties, so setting
        /// TOKUBETU_CLUB_1 does not set TOKUBETU_CLUB_KANTEN_1.
        /// </summary>
        public string TOKUBETU_CLUB_1 { get; set; }
        public string TOKUBETU_CLUB_2 { get; set; }
        public string TOKUBETU_CLUB_3 { get; set; }
        public string TOKUBETU_CLUB_KANTEN_1 { get; set; }
        public string TOKUBETU_CLUB_KANTEN_2 { get; set; }
        public string TOKUBETU_CLUB_KANTEN_3 { get; set; }
        /// <summary>
        /// GAKKYU follows the same layout as CLUB: three plain values, then three KANTEN values.
        /// </summary>
        public string TOKUBETU_GAKKYU_1 { get; set; }
        public string TOKUBETU_GAKKYU_2 { get; set; }
        public string TOKUBETU_GAKKYU_3 { get; set; }
        public string TOKUBETU_GAKKYU_KANTEN_1 { get; set; }
        public string TOKUBETU_GAKKYU_KANTEN_2 { get; set; }
        public string TOKUBETU_GAKKYU_KANTEN_3 { get; set; }
        /// <summary>
        /// GYOJI repeats the layout of CLUB and GAKKYU, with six properties.
        /// </summary>
        public string TOKUBETU_GYOJI_1 { get; set; }
        public string TOKUBETU_GYOJI_2 { get; set; }
        public string TOKUBETU_GYOJI_3 { get; set; }
        public string TOKUBETU_GYOJI_KANTEN_1 { get; set; }
        public string TOKUBETU_GYOJI_KANTEN_2 { get; set; }
        public string TOKUBETU_GYOJI_KANTEN_3 { get; set; }
        /// <summary>
        /// JIDOKAI is the last of the four TOKUBETU kinds that have both plain and KANTEN
        /// properties.
        /// </summary>
        public string TOKUBETU_JIDOKAI_1 { get; set; }
        public string TOKUBETU_JIDOKAI_2 { get; set; }
        public string TOKUBETU_JIDOKAI_3 { get; set; }
        public string TOKUBETU_JIDOKAI_KANTEN_1 { get; set; }
        public string TOKUBETU_JIDOKAI_KANTEN_2 { get; set; }
        public string TOKUBETU_JIDOKAI_KANTEN_3 { get; set; }
        /// <summary>
        /// YOSU appears only in KANTEN form for 1 to 3, with no plain TOKUBETU_YOSU_1 to 3 in this
        /// class. Code that handles the five TOKUBETU kinds in one loop has to treat YOSU
        /// separately when it reads the plain values.
        /// </summary>
        public string TOKUBETU_YOSU_KANTEN_1 { get; set; }
        public string TOKUBETU_YOSU_KANTEN_2 { get; set; }
        public string TOKUBETU_YOSU_KANTEN_3 { get; set; }
        /// <summary>
        /// KODO runs from 1 to 15, and each number has last numbers 1, 2, 3 and 9: four properties
        /// per number, 60 in all. Unlike the GAKUSYU grids, there is no _0 entry here.
        /// </summary>
        public string KODO_1_1 { get; set; }
        public string KODO_1_2 { get; set; }
        public string KODO_1_3 { get; set; }
        /// <summary>
        /// Here too the 9 entry follows 3 directly, so an index loop over 1 to 3 alone misses
        /// KODO_n_9.
        /// </summary>
        public string KODO_1_9 { get; set; }
        public string KODO_2_1 { get; set; }
        public string KODO_2_2 { get; set; }
        public string KODO_2_3 { get; set; }
        public string KODO_2_9 { get; set; }
        public string KODO_3_1 { get; set; }
        public string KODO_3_2 { get; set; }
        public string KODO_3_3 { get; set; }
        public string KODO_3_9 { get; set; }
        public string KODO_4_1 { get; set; }
        public string KODO_4_2 { get; set; }
        public string KODO_4_3 { get; set; }
        public string KODO_4_9 { get; set; }
        public string KODO_5_1 { get; set; }
        public string KODO_5_2 { get; set; }
        public string KODO_5_3 { get; set; }
        public string KODO_5_9 { get; set; }
        public string KODO_6_1 { get; set; }
        public string KODO_6_2 { get; set; }
        public string KODO_6_3 { get; set; }
        public string KODO_6_9 { get; set; }
        public string KODO_7_1 { get; set; }
        public string KODO_7_2 { get; set; }
        public string KODO_7_3 { get; set; }
        public string KODO_7_9 { get; set; }
        public string KODO_8_1 { get; set; }
        public string KODO_8_2 { get; set; }
        public string KODO_8_3 { get; set; }
        public string KODO_8_9 { get; set; }
        public string KODO_9_1 { get; set; }
        public string KODO_9_2 { get; set; }
        public string KODO_9_3 { get; set; }
        public string KODO_9_9 { get; set; }
        /// <summary>
        /// From 10 onward the first number has two digits. A plain prefix match on the text KODO_1
        /// therefore picks up KODO_10 through KODO_15 as well as KODO_1, so name matching needs the
        /// following underscore to tell them apart.
        /// </summary>
        public string KODO_10_1 { get; set; }
        public string KODO_10_2 { get; set; }
        public string KODO_10_3 { get; set; }
        public string KODO_10_9 { get; set; }
        public string KODO_11_1 { get; set; }
        public string KODO_11_2 { get; set; }
        public string KODO_11_3 { get; set; }
        public string KODO_11_9 { get; set; }
        public string KODO_12_1 { get; set; }
        public string KODO_12_2 { get; set; }
        public string KODO_12_3 { get; set; }
        public string KODO_12_9 { get; set; }
        public string KODO_13_1 { get; set; }
        public string KODO_13_2 { get; set; }
        public string KODO_13_3 { get; set; }
        public string KODO_13_9 { get; set; }
        public string KODO_14_1 { get; set; }
        public string KODO_14_2 { get; set; }
        public string KODO_14_3 { get; set; }
        public string KODO_14_9 { get; set; }
        /// <summary>
        /// KODO_15_9 is the last entry of the KODO grid.
        /// </summary>
        public string KODO_15_1 { get; set; }
        public string KODO_15_2 { get; set; }
        public string KODO_15_3 { get; set; }
        public string KODO_15_9 { get; set; }
        /// <summary>
        /// KODO_NUM uses the same 1, 2, 3, 9 pattern, but only for 1 and 2, eight properties. Like
        /// every other member they are strings, so any numeric use needs parsing by the reader, and
        /// a null or non-numeric value reaches that reader unchanged.
        /// </summary>
        public string KODO_NUM_1_1 { get; set; }
        public string KODO_NUM_1_2 { get; set; }
        public string KODO_NUM_1_3 { get; set; }
        public string KODO_NUM_1_9 { get; set; }
        public string KODO_NUM_2_1 { get; set; }
        public string KODO_NUM_2_2 { get; set; }
        public string KODO_NUM_2_3 { get; set; }
        public string KODO_NUM_2_9 { get; set; }
    }
}
