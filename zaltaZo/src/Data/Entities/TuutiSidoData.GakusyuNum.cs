/*
 * Declares, as one part of the partial class TuutiSidoData, a flat set of public string
 * auto-properties and nothing else: no constructor, methods, validation or shared state. Each
 * property is an independent get/set slot that starts as null and returns whatever string was last
 * assigned, so the order of setting and reading makes no difference. The names combine a prefix
 * (GAKUSYU_SNUM_, GAKUSYU_NUM_ or GAKUSYU_ABC_) with three digit positions. Within each run that
 * shares the first two digits, the last digit rises and then ends on 9.
 */
namespace zaltaZo.Data.Entities
{
    public partial class TuutiSidoData
    {
        #region プロパティ
        /// <summary>
        /// The GAKUSYU_SNUM_ run here starts at 9_2_2 and goes on through 9_9_9, which makes 45
        /// properties. The 9_2 group declared here has only 2, 3, 4 and 9 as last digits. A name
        /// declared again in any other part of TuutiSidoData would fail to compile, so check the
        /// whole class before adding one.
        /// </summary>
        public string GAKUSYU_SNUM_9_2_2 { get; set; }
        public string GAKUSYU_SNUM_9_2_3 { get; set; }
        public string GAKUSYU_SNUM_9_2_4 { get; set; }
        /// <summary>
        /// The last digit 9 follows 4 directly, both here and in each later group. Values are plain
        /// strings with no parsing or range check, so a numeric-looking name does not mean numeric
        /// content is enforced.
        /// </summary>
        public string GAKUSYU_SNUM_9_2_9 { get; set; }
        /// <summary>
        /// From the 9_3 group onward each SNUM group starts at last digit 0. A typical group runs
        /// 0, 1, 2, 3, 4, 9, which is six properties.
        /// </summary>
        public string GAKUSYU_SNUM_9_3_0 { get; set; }
        public string GAKUSYU_SNUM_9_3_1 { get; set; }
        public string GAKUSYU_SNUM_9_3_2 { get; set; }
        public string GAKUSYU_SNUM_9_3_3 { get; set; }
        public string GAKUSYU_SNUM_9_3_4 { get; set; }
        public string GAKUSYU_SNUM_9_3_9 { get; set; }
        public string GAKUSYU_SNUM_9_4_0 { get; set; }
        public string GAKUSYU_SNUM_9_4_1 { get; set; }
        public string GAKUSYU_SNUM_9_4_2 { get; set; }
        public string GAKUSYU_SNUM_9_4_3 { get; set; }
        public string GAKUSYU_SNUM_9_4_4 { get; set; }
        public string GAKUSYU_SNUM_9_4_9 { get; set; }
        public string GAKUSYU_SNUM_9_5_0 { get; set; }
        public string GAKUSYU_SNUM_9_5_1 { get; set; }
        public string GAKUSYU_SNUM_9_5_2 { get; set; }
        public string GAKUSYU_SNUM_9_5_3 { get; set; }
        /// <summary>
        /// The 9_5 group is shorter and stops at 3 before 9 (0, 1, 2, 3, 9). The same five-member
        /// shape recurs in every x_5 group of the NUM and ABC runs below.
        /// </summary>
        public string GAKUSYU_SNUM_9_5_9 { get; set; }
        public string GAKUSYU_SNUM_9_6_0 { get; set; }
        public string GAKUSYU_SNUM_9_6_1 { get; set; }
        public string GAKUSYU_SNUM_9_6_2 { get; set; }
        public string GAKUSYU_SNUM_9_6_3 { get; set; }
        public string GAKUSYU_SNUM_9_6_4 { get; set; }
        public string GAKUSYU_SNUM_9_6_9 { get; set; }
        public string GAKUSYU_SNUM_9_7_0 { get; set; }
        public string GAKUSYU_SNUM_9_7_1 { get; set; }
        public string GAKUSYU_SNUM_9_7_2 { get; set; }
        public string GAKUSYU_SNUM_9_7_3 { get; set; }
        public string GAKUSYU_SNUM_9_7_4 { get; set; }
        public string GAKUSYU_SNUM_9_7_9 { get; set; }
        public string GAKUSYU_SNUM_9_8_0 { get; set; }
        public string GAKUSYU_SNUM_9_8_1 { get; set; }
        public string GAKUSYU_SNUM_9_8_2 { get; set; }
        public string GAKUSYU_SNUM_9_8_3 { get; set; }
        public string GAKUSYU_SNUM_9_8_4 { get; set; }
        public string GAKUSYU_SNUM_9_8_9 { get; set; }
        public string GAKUSYU_SNUM_9_9_0 { get; set; }
        public string GAKUSYU_SNUM_9_9_1 { get; set; }
        public string GAKUSYU_SNUM_9_9_2 { get; set; }
        public string GAKUSYU_SNUM_9_9_3 { get; set; }
        public string GAKUSYU_SNUM_9_9_4 { get; set; }
        /// <summary>
        /// This closes the SNUM run. Both the middle and the last digit are 9 here, and the shape
        /// still ends on last digit 9 like every other group.
        /// </summary>
        public string GAKUSYU_SNUM_9_9_9 { get; set; }
        /// <summary>
        /// The GAKUSYU_NUM_ run covers first digits 1, 2, 3 and 9, and each block has the same 54
        /// members. The block is an x_1 group of seven (0 to 5, then 9), seven six-member groups
        /// for middle digits 2, 3, 4, 6, 7, 8 and 9, and a five-member x_5 group. So 7 + 42 + 5 =
        /// 54, and 4 blocks give 216 properties.
        /// </summary>
        public string GAKUSYU_NUM_1_1_0 { get; set; }
        public string GAKUSYU_NUM_1_1_1 { get; set; }
        public string GAKUSYU_NUM_1_1_2 { get; set; }
        public string GAKUSYU_NUM_1_1_3 { get; set; }
        public string GAKUSYU_NUM_1_1_4 { get; set; }
        /// <summary>
        /// Last digit 5 appears only in groups whose middle digit is 1, in every prefix and first
        /// digit shown. Code that walks these names by pattern has to allow for group lengths of
        /// seven, six and five rather than a fixed count.
        /// </summary>
        public string GAKUSYU_NUM_1_1_5 { get; set; }
        public string GAKUSYU_NUM_1_1_9 { get; set; }
        public string GAKUSYU_NUM_1_2_0 { get; set; }
        public string GAKUSYU_NUM_1_2_1 { get; set; }
        public string GAKUSYU_NUM_1_2_2 { get; set; }
        public string GAKUSYU_NUM_1_2_3 { get; set; }
        public string GAKUSYU_NUM_1_2_4 { get; set; }
        public string GAKUSYU_NUM_1_2_9 { get; set; }
        public string GAKUSYU_NUM_1_3_0 { get; set; }
        public string GAKUSYU_NUM_1_3_1 { get; set; }
        public string GAKUSYU_NUM_1_3_2 { get; set; }
        public string GAKUSYU_NUM_1_3_3 { get; set; }
        public string GAKUSYU_NUM_1_3_4 { get; set; }
        public string GAKUSYU_NUM_1_3_9 { get; set; }
        public string GAKUSYU_NUM_1_4_0 { get; set; }
        public string GAKUSYU_NUM_1_4_1 { get; set; }
        public string GAKUSYU_NUM_1_4_2 { get; set; }
        public string GAKUSYU_NUM_1_4_3 { get; set; }
        public string GAKUSYU_NUM_1_4_4 { get; set; }
        public string GAKUSYU_NUM_1_4_9 { get; set; }
        public string GAKUSYU_NUM_1_5_0 { get; set; }
        public string GAKUSYU_NUM_1_5_1 { get; set; }
        public string GAKUSYU_NUM_1_5_2 { get; set; }
        public string GAKUSYU_NUM_1_5_3 { get; set; }
        /// <summary>
        /// This is the x_5 group of block 1, five members long. Its next member jumps from 3 to 9.
        /// </summary>
        public string GAKUSYU_NUM_1_5_9 { get; set; }
        public string GAKUSYU_NUM_1_6_0 { get; set; }
        public string GAKUSYU_NUM_1_6_1 { get; set; }
        public string GAKUSYU_NUM_1_6_2 { get; set; }
        public string GAKUSYU_NUM_1_6_3 { get; set; }
        public string GAKUSYU_NUM_1_6_4 { get; set; }
        public string GAKUSYU_NUM_1_6_9 { get; set; }
        public string GAKUSYU_NUM_1_7_0 { get; set; }
        public string GAKUSYU_NUM_1_7_1 { get; set; }
        public string GAKUSYU_NUM_1_7_2 { get; set; }
        public string GAKUSYU_NUM_1_7_3 { get; set; }
        public string GAKUSYU_NUM_1_7_4 { get; set; }
        public string GAKUSYU_NUM_1_7_9 { get; set; }
        public string GAKUSYU_NUM_1_8_0 { get; set; }
        public string GAKUSYU_NUM_1_8_1 { get; set; }
        public string GAKUSYU_NUM_1_8_2 { get; set; }
        public string GAKUSYU_NUM_1_8_3 { get; set; }
        public string GAKUSYU_NUM_1_8_4 { get; set; }
        public string GAKUSYU_NUM_1_8_9 { get; set; }
        public string GAKUSYU_NUM_1_9_0 { get; set; }
        public string GAKUSYU_NUM_1_9_1 { get; set; }
        public string GAKUSYU_NUM_1_9_2 { get; set; }
        public string GAKUSYU_NUM_1_9_3 { get; set; }
        public string GAKUSYU_NUM_1_9_4 { get; set; }
        /// <summary>
        /// This ends NUM block 1 on 1_9_9. Block 2 repeats the same digit shape exactly, so a
        /// change to one block's shape would leave the blocks out of step.
        /// </summary>
        public string GAKUSYU_NUM_1_9_9 { get; set; }
        /// <summary>
        /// NUM block 2 starts here and mirrors block 1. That includes the seven-member 2_1 group
        /// with last digit 5.
        /// </summary>
        public string GAKUSYU_NUM_2_1_0 { get; set; }
        public string GAKUSYU_NUM_2_1_1 { get; set; }
        public string GAKUSYU_NUM_2_1_2 { get; set; }
        public string GAKUSYU_NUM_2_1_3 { get; set; }
        public string GAKUSYU_NUM_2_1_4 { get; set; }
        public string GAKUSYU_NUM_2_1_5 { get; set; }
        public string GAKUSYU_NUM_2_1_9 { get; set; }
        public string GAKUSYU_NUM_2_2_0 { get; set; }
        public string GAKUSYU_NUM_2_2_1 { get; set; }
        public string GAKUSYU_NUM_2_2_2 { get; set; }
        public string GAKUSYU_NUM_2_2_3 { get; set; }
        public string GAKUSYU_NUM_2_2_4 { get; set; }
        public string GAKUSYU_NUM_2_2_9 { get; set; }
        public string GAKUSYU_NUM_2_3_0 { get; set; }
        public string GAKUSYU_NUM_2_3_1 { get; set; }
        public string GAKUSYU_NUM_2_3_2 { get; set; }
        public string GAKUSYU_NUM_2_3_3 { get; set; }
        public string GAKUSYU_NUM_2_3_4 { get; set; }
        public string GAKUSYU_NUM_2_3_9 { get; set; }
        public string GAKUSYU_NUM_2_4_0 { get; set; }
        public string GAKUSYU_NUM_2_4_1 { get; set; }
        public string GAKUSYU_NUM_2_4_2 { get; set; }
        public string GAKUSYU_NUM_2_4_3 { get; set; }
        public string GAKUSYU_NUM_2_4_4 { get; set; }
        public string GAKUSYU_NUM_2_4_9 { get; set; }
        public string GAKUSYU_NUM_2_5_0 { get; set; }
        public string GAKUSYU_NUM_2_5_1 { get; set; }
        public string GAKUSYU_NUM_2_5_2 { get; set; }
        public string GAKUSYU_NUM_2_5_3 { get; set; }
        public string GAKUSYU_NUM_2_5_9 { get; set; }
        public string GAKUSYU_NUM_2_6_0 { get; set; }
        public string GAKUSYU_NUM_2_6_1 { get; set; }
        public string GAKUSYU_NUM_2_6_2 { get; set; }
        public string GAKUSYU_NUM_2_6_3 { get; set; }
        public string GAKUSYU_NUM_2_6_4 { get; set; }
        public string GAKUSYU_NUM_2_6_9 { get; set; }
        public string GAKUSYU_NUM_2_7_0 { get; set; }
        public string GAKUSYU_NUM_2_7_1 { get; set; }
        public string GAKUSYU_NUM_2_7_2 { get; set; }
        public string GAKUSYU_NUM_2_7_3 { get; set; }
        public string GAKUSYU_NUM_2_7_4 { get; set; }
        public string GAKUSYU_NUM_2_7_9 { get; set; }
        public string GAKUSYU_NUM_2_8_0 { get; set; }
        public string GAKUSYU_NUM_2_8_1 { get; set; }
        public string GAKUSYU_NUM_2_8_2 { get; set; }
        public string GAKUSYU_NUM_2_8_3 { get; set; }
        public string GAKUSYU_NUM_2_8_4 { get; set; }
        public string GAKUSYU_NUM_2_8_9 { get; set; }
        public string GAKUSYU_NUM_2_9_0 { get; set; }
        public string GAKUSYU_NUM_2_9_1 { get; set; }
        public string GAKUSYU_NUM_2_9_2 { get; set; }
        public string GAKUSYU_NUM_2_9_3 { get; set; }
        public string GAKUSYU_NUM_2_9_4 { get; set; }
        public string GAKUSYU_NUM_2_9_9 { get; set; }
        /// <summary>
        /// NUM block 3 starts here with the same 54-member shape. Like the others, each property
        /// defaults to null until set, and null stays distinct from an empty string.
        /// </summary>
        public string GAKUSYU_NUM_3_1_0 { get; set; }
        public string GAKUSYU_NUM_3_1_1 { get; set; }
        public string GAKUSYU_NUM_3_1_2 { get; set; }
        public string GAKUSYU_NUM_3_1_3 { get; set; }
        public string GAKUSYU_NUM_3_1_4 { get; set; }
        public string GAKUSYU_NUM_3_1_5 { get; set; }
        public string GAKUSYU_NUM_3_1_9 { get; set; }
        public string GAKUSYU_NUM_3_2_0 { get; set; }
        public string GAKUSYU_NUM_3_2_1 { get; set; }
        public string GAKUSYU_NUM_3_2_2 { get; set; }
        public string GAKUSYU_NUM_3_2_3 { get; set; }
        public string GAKUSYU_NUM_3_2_4 { get; set; }
        public string GAKUSYU_NUM_3_2_9 { get; set; }
        public string GAKUSYU_NUM_3_3_0 { get; set; }
        public string GAKUSYU_NUM_3_3_1 { get; set; }
        public string GAKUSYU_NUM_3_3_2 { get; set; }
        public string GAKUSYU_NUM_3_3_3 { get; set; }
        public string GAKUSYU_NUM_3_3_4 { get; set; }
        public string GAKUSYU_NUM_3_3_9 { get; set; }
        public string GAKUSYU_NUM_3_4_0 { get; set; }
        public string GAKUSYU_NUM_3_4_1 { get; set; }
        public string GAKUSYU_NUM_3_4_2 { get; set; }
        public string GAKUSYU_NUM_3_4_3 { get; set; }
        public string GAKUSYU_NUM_3_4_4 { get; set; }
        public string GAKUSYU_NUM_3_4_9 { get; set; }
        public string GAKUSYU_NUM_3_5_0 { get; set; }
        public string GAKUSYU_NUM_3_5_1 { get; set; }
        public string GAKUSYU_NUM_3_5_2 { get; set; }
        public string GAKUSYU_NUM_3_5_3 { get; set; }
        public string GAKUSYU_NUM_3_5_9 { get; set; }
        public string GAKUSYU_NUM_3_6_0 { get; set; }
        public string GAKUSYU_NUM_3_6_1 { get; set; }
        public string GAKUSYU_NUM_3_6_2 { get; set; }
        public string GAKUSYU_NUM_3_6_3 { get; set; }
        public string GAKUSYU_NUM_3_6_4 { get; set; }
        public string GAKUSYU_NUM_3_6_9 { get; set; }
        public string GAKUSYU_NUM_3_7_0 { get; set; }
        public string GAKUSYU_NUM_3_7_1 { get; set; }
        public string GAKUSYU_NUM_3_7_2 { get; set; }
        public string GAKUSYU_NUM_3_7_3 { get; set; }
        public string GAKUSYU_NUM_3_7_4 { get; set; }
        public string GAKUSYU_NUM_3_7_9 { get; set; }
        public string GAKUSYU_NUM_3_8_0 { get; set; }
        public string GAKUSYU_NUM_3_8_1 { get; set; }
        public string GAKUSYU_NUM_3_8_2 { get; set; }
        public string GAKUSYU_NUM_3_8_3 { get; set; }
        public string GAKUSYU_NUM_3_8_4 { get; set; }
        public string GAKUSYU_NUM_3_8_9 { get; set; }
        public string GAKUSYU_NUM_3_9_0 { get; set; }
        public string GAKUSYU_NUM_3_9_1 { get; set; }
        public string GAKUSYU_NUM_3_9_2 { get; set; }
        public string GAKUSYU_NUM_3_9_3 { get; set; }
        public string GAKUSYU_NUM_3_9_4 { get; set; }
        public string GAKUSYU_NUM_3_9_9 { get; set; }
        /// <summary>
        /// NUM block 9 has the same shape as blocks 1 to 3. The first digit jumps from 3 straight
        /// to 9 in this run.
        /// </summary>
        public string GAKUSYU_NUM_9_1_0 { get; set; }
        public string GAKUSYU_NUM_9_1_1 { get; set; }
        public string GAKUSYU_NUM_9_1_2 { get; set; }
        public string GAKUSYU_NUM_9_1_3 { get; set; }
        public string GAKUSYU_NUM_9_1_4 { get; set; }
        public string GAKUSYU_NUM_9_1_5 { get; set; }
        /// <summary>
        /// The 9_1 group closes on last digit 9 after 5, matching the other x_1 groups.
        /// </summary>
        public string GAKUSYU_NUM_9_1_9 { get; set; }
        public string GAKUSYU_NUM_9_2_0 { get; set; }
        public string GAKUSYU_NUM_9_2_1 { get; set; }
        public string GAKUSYU_NUM_9_2_2 { get; set; }
        public string GAKUSYU_NUM_9_2_3 { get; set; }
        public string GAKUSYU_NUM_9_2_4 { get; set; }
        public string GAKUSYU_NUM_9_2_9 { get; set; }
        public string GAKUSYU_NUM_9_3_0 { get; set; }
        public string GAKUSYU_NUM_9_3_1 { get; set; }
        public string GAKUSYU_NUM_9_3_2 { get; set; }
        public string GAKUSYU_NUM_9_3_3 { get; set; }
        public string GAKUSYU_NUM_9_3_4 { get; set; }
        public string GAKUSYU_NUM_9_3_9 { get; set; }
        public string GAKUSYU_NUM_9_4_0 { get; set; }
        public string GAKUSYU_NUM_9_4_1 { get; set; }
        public string GAKUSYU_NUM_9_4_2 { get; set; }
        public string GAKUSYU_NUM_9_4_3 { get; set; }
        public string GAKUSYU_NUM_9_4_4 { get; set; }
        public string GAKUSYU_NUM_9_4_9 { get; set; }
        public string GAKUSYU_NUM_9_5_0 { get; set; }
        public string GAKUSYU_NUM_9_5_1 { get; set; }
        public string GAKUSYU_NUM_9_5_2 { get; set; }
        public string GAKUSYU_NUM_9_5_3 { get; set; }
        public string GAKUSYU_NUM_9_5_9 { get; set; }
        public string GAKUSYU_NUM_9_6_0 { get; set; }
        public string GAKUSYU_NUM_9_6_1 { get; set; }
        public string GAKUSYU_NUM_9_6_2 { get; set; }
        public string GAKUSYU_NUM_9_6_3 { get; set; }
        public string GAKUSYU_NUM_9_6_4 { get; set; }
        public string GAKUSYU_NUM_9_6_9 { get; set; }
        public string GAKUSYU_NUM_9_7_0 { get; set; }
        public string GAKUSYU_NUM_9_7_1 { get; set; }
        public string GAKUSYU_NUM_9_7_2 { get; set; }
        public string GAKUSYU_NUM_9_7_3 { get; set; }
        public string GAKUSYU_NUM_9_7_4 { get; set; }
        public string GAKUSYU_NUM_9_7_9 { get; set; }
        public string GAKUSYU_NUM_9_8_0 { get; set; }
        public string GAKUSYU_NUM_9_8_1 { get; set; }
        public string GAKUSYU_NUM_9_8_2 { get; set; }
        public string GAKUSYU_NUM_9_8_3 { get; set; }
        public string GAKUSYU_NUM_9_8_4 { get; set; }
        public string GAKUSYU_NUM_9_8_9 { get; set; }
        public string GAKUSYU_NUM_9_9_0 { get; set; }
        public string GAKUSYU_NUM_9_9_1 { get; set; }
        public string GAKUSYU_NUM_9_9_2 { get; set; }
        public string GAKUSYU_NUM_9_9_3 { get; set; }
        public string GAKUSYU_NUM_9_9_4 { get; set; }
        /// <summary>
        /// This is the last NUM property, 9_9_9. The GAKUSYU_ABC_ run follows, reusing the same
        /// digit shapes under its own prefix.
        /// </summary>
        public string GAKUSYU_NUM_9_9_9 { get; set; }
        /// <summary>
        /// The GAKUSYU_ABC_ run repeats the NUM block layout under its own prefix. Blocks 1 and 2
        /// each have 54 properties, including the seven-member x_1 and five-member x_5 groups.
        /// </summary>
        public string GAKUSYU_ABC_1_1_0 { get; set; }
        public string GAKUSYU_ABC_1_1_1 { get; set; }
        public string GAKUSYU_ABC_1_1_2 { get; set; }
        public string GAKUSYU_ABC_1_1_3 { get; set; }
        public string GAKUSYU_ABC_1_1_4 { get; set; }
        public string GAKUSYU_ABC_1_1_5 { get; set; }
        public string GAKUSYU_ABC_1_1_9 { get; set; }
        public string GAKUSYU_ABC_1_2_0 { get; set; }
        public string GAKUSYU_ABC_1_2_1 { get; set; }
        public string GAKUSYU_ABC_1_2_2 { get; set; }
        public string GAKUSYU_ABC_1_2_3 { get; set; }
        public string GAKUSYU_ABC_1_2_4 { get; set; }
        public string GAKUSYU_ABC_1_2_9 { get; set; }
        public string GAKUSYU_ABC_1_3_0 { get; set; }
        public string GAKUSYU_ABC_1_3_1 { get; set; }
        public string GAKUSYU_ABC_1_3_2 { get; set; }
        public string GAKUSYU_ABC_1_3_3 { get; set; }
        public string GAKUSYU_ABC_1_3_4 { get; set; }
        public string GAKUSYU_ABC_1_3_9 { get; set; }
        public string GAKUSYU_ABC_1_4_0 { get; set; }
        public string GAKUSYU_ABC_1_4_1 { get; set; }
        public string GAKUSYU_ABC_1_4_2 { get; set; }
        public string GAKUSYU_ABC_1_4_3 { get; set; }
        public string GAKUSYU_ABC_1_4_4 { get; set; }
        public string GAKUSYU_ABC_1_4_9 { get; set; }
        public string GAKUSYU_ABC_1_5_0 { get; set; }
        public string GAKUSYU_ABC_1_5_1 { get; set; }
        public string GAKUSYU_ABC_1_5_2 { get; set; }
        public string GAKUSYU_ABC_1_5_3 { get; set; }
        public string GAKUSYU_ABC_1_5_9 { get; set; }
        public string GAKUSYU_ABC_1_6_0 { get; set; }
        public string GAKUSYU_ABC_1_6_1 { get; set; }
        public string GAKUSYU_ABC_1_6_2 { get; set; }
        public string GAKUSYU_ABC_1_6_3 { get; set; }
        public string GAKUSYU_ABC_1_6_4 { get; set; }
        public string GAKUSYU_ABC_1_6_9 { get; set; }
        public string GAKUSYU_ABC_1_7_0 { get; set; }
        public string GAKUSYU_ABC_1_7_1 { get; set; }
        public string GAKUSYU_ABC_1_7_2 { get; set; }
        public string GAKUSYU_ABC_1_7_3 { get; set; }
        public string GAKUSYU_ABC_1_7_4 { get; set; }
        public string GAKUSYU_ABC_1_7_9 { get; set; }
        public string GAKUSYU_ABC_1_8_0 { get; set; }
        public string GAKUSYU_ABC_1_8_1 { get; set; }
        public string GAKUSYU_ABC_1_8_2 { get; set; }
        public string GAKUSYU_ABC_1_8_3 { get; set; }
        public string GAKUSYU_ABC_1_8_4 { get; set; }
        public string GAKUSYU_ABC_1_8_9 { get; set; }
        public string GAKUSYU_ABC_1_9_0 { get; set; }
        public string GAKUSYU_ABC_1_9_1 { get; set; }
        public string GAKUSYU_ABC_1_9_2 { get; set; }
        public string GAKUSYU_ABC_1_9_3 { get; set; }
        public string GAKUSYU_ABC_1_9_4 { get; set; }
        public string GAKUSYU_ABC_1_9_9 { get; set; }
        /// <summary>
        /// ABC block 2 starts here and mirrors ABC block 1 and the NUM blocks. Being public, these
        /// names are visible to every caller and to any code that looks members up by their string
        /// name.
        /// </summary>
        public string GAKUSYU_ABC_2_1_0 { get; set; }
        public string GAKUSYU_ABC_2_1_1 { get; set; }
        public string GAKUSYU_ABC_2_1_2 { get; set; }
        public string GAKUSYU_ABC_2_1_3 { get; set; }
        public string GAKUSYU_ABC_2_1_4 { get; set; }
        public string GAKUSYU_ABC_2_1_5 { get; set; }
        public string GAKUSYU_ABC_2_1_9 { get; set; }
        public string GAKUSYU_ABC_2_2_0 { get; set; }
        public string GAKUSYU_ABC_2_2_1 { get; set; }
        public string GAKUSYU_ABC_2_2_2 { get; set; }
        public string GAKUSYU_ABC_2_2_3 { get; set; }
        public string GAKUSYU_ABC_2_2_4 { get; set; }
        public string GAKUSYU_ABC_2_2_9 { get; set; }
        public string GAKUSYU_ABC_2_3_0 { get; set; }
        public string GAKUSYU_ABC_2_3_1 { get; set; }
        public string GAKUSYU_ABC_2_3_2 { get; set; }
        public string GAKUSYU_ABC_2_3_3 { get; set; }
        public string GAKUSYU_ABC_2_3_4 { get; set; }
        public string GAKUSYU_ABC_2_3_9 { get; set; }
        public string GAKUSYU_ABC_2_4_0 { get; set; }
        public string GAKUSYU_ABC_2_4_1 { get; set; }
        public string GAKUSYU_ABC_2_4_2 { get; set; }
        public string GAKUSYU_ABC_2_4_3 { get; set; }
        public string GAKUSYU_ABC_2_4_4 { get; set; }
        public string GAKUSYU_ABC_2_4_9 { get; set; }
        public string GAKUSYU_ABC_2_5_0 { get; set; }
        public string GAKUSYU_ABC_2_5_1 { get; set; }
        public string GAKUSYU_ABC_2_5_2 { get; set; }
        public string GAKUSYU_ABC_2_5_3 { get; set; }
        public string GAKUSYU_ABC_2_5_9 { get; set; }
        public string GAKUSYU_ABC_2_6_0 { get; set; }
        public string GAKUSYU_ABC_2_6_1 { get; set; }
        public string GAKUSYU_ABC_2_6_2 { get; set; }
        public string GAKUSYU_ABC_2_6_3 { get; set; }
        public string GAKUSYU_ABC_2_6_4 { get; set; }
        public string GAKUSYU_ABC_2_6_9 { get; set; }
        public string GAKUSYU_ABC_2_7_0 { get; set; }
        public string GAKUSYU_ABC_2_7_1 { get; set; }
        public string GAKUSYU_ABC_2_7_2 { get; set; }
        public string GAKUSYU_ABC_2_7_3 { get; set; }
        public string GAKUSYU_ABC_2_7_4 { get; set; }
        public string GAKUSYU_ABC_2_7_9 { get; set; }
        public string GAKUSYU_ABC_2_8_0 { get; set; }
        public string GAKUSYU_ABC_2_8_1 { get; set; }
        public string GAKUSYU_ABC_2_8_2 { get; set; }
        public string GAKUSYU_ABC_2_8_3 { get; set; }
        public string GAKUSYU_ABC_2_8_4 { get; set; }
        public string GAKUSYU_ABC_2_8_9 { get; set; }
        public string GAKUSYU_ABC_2_9_0 { get; set; }
        public string GAKUSYU_ABC_2_9_1 { get; set; }
        public string GAKUSYU_ABC_2_9_2 { get; set; }
        public string GAKUSYU_ABC_2_9_3 { get; set; }
        public string GAKUSYU_ABC_2_9_4 { get; set; }
        public string GAKUSYU_ABC_2_9_9 { get; set; }
        /// <summary>
        /// ABC block 3 here holds 19 properties. They are the seven-member 3_1 group and the
        /// six-member 3_2 and 3_3 groups, with no middle digits past 3 in this part of the class.
        /// </summary>
        public string GAKUSYU_ABC_3_1_0 { get; set; }
        public string GAKUSYU_ABC_3_1_1 { get; set; }
        public string GAKUSYU_ABC_3_1_2 { get; set; }
        public string GAKUSYU_ABC_3_1_3 { get; set; }
        public string GAKUSYU_ABC_3_1_4 { get; set; }
        public string GAKUSYU_ABC_3_1_5 { get; set; }
        public string GAKUSYU_ABC_3_1_9 { get; set; }
        public string GAKUSYU_ABC_3_2_0 { get; set; }
        public string GAKUSYU_ABC_3_2_1 { get; set; }
        public string GAKUSYU_ABC_3_2_2 { get; set; }
        public string GAKUSYU_ABC_3_2_3 { get; set; }
        public string GAKUSYU_ABC_3_2_4 { get; set; }
        public string GAKUSYU_ABC_3_2_9 { get; set; }
        public string GAKUSYU_ABC_3_3_0 { get; set; }
        public string GAKUSYU_ABC_3_3_1 { get; set; }
        public string GAKUSYU_ABC_3_3_2 { get; set; }
        public string GAKUSYU_ABC_3_3_3 { get; set; }
        public string GAKUSYU_ABC_3_3_4 { get; set; }
        /// <summary>
        /// This is the final property in this part of the class. Like every member above, it is an
        /// unvalidated string slot that defaults to null.
        /// </summary>
        public string GAKUSYU_ABC_3_3_9 { get; set; }
        #endregion
    }
}
