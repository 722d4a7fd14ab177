/*
 * Declares plain data holders for the entities namespace. Every member shown is an
 * auto-implemented property with no logic, validation or side effects, so values reach these
 * objects only through code that assigns and reads them. TuutiSidoData is partial and holds a
 * large grid of string slots named by numeric indices. TuutiSyoshikiData groups enum, bool and
 * list settings. UserCustomKomokuData, ValidateData and WizardInfo are flat records of ints, bytes
 * and strings, and LinkExcelData bundles an ExcelWrap, a list of LinkJidoData and an int array.
 * None declares a constructor or initializer, so reference-typed properties start as null, numbers
 * as 0, bools as false and enums as their zero value, and no call order is required.
 */
using System.Collections.Generic;
using zaltaZo.Data.Enums;
using zaltaZo.Common.Utils;

namespace zaltaZo.Data.Entities
{
    #region class TuutiSidoData

    public partial class TuutiSidoData
    {
        #region observe表記欄

        /// <summary>
        /// Because TuutiSidoData is declared partial, other declarations of it may add members, and
        /// all of them compile into one type. In this declaration the first index of this group
        /// runs 8, 9 and 10 and the second takes 1, 2, 3 or 9, giving 3 × 4 = 12 strings. Each is
        /// null until assigned.
        /// </summary>
        public string CUSTOM_NAIYO_8_1 { get; set; }
        public string CUSTOM_NAIYO_8_2 { get; set; }
        public string CUSTOM_NAIYO_8_3 { get; set; }
        /// <summary>
        /// The second index jumps from 3 to 9 with no 4 through 8. Code that forms these names by
        /// counting from 1 to 4 would look for a _4 property that does not exist here, so any such
        /// loop has to use the set 1, 2, 3, 9.
        /// </summary>
        public string CUSTOM_NAIYO_8_9 { get; set; }

        /// <summary>
        /// This group has the same shape as the block above with first index 9. The four strings
        /// are independent, and nothing links them to the _8 or _10 slots.
        /// </summary>
        public string CUSTOM_NAIYO_9_1 { get; set; }
        public string CUSTOM_NAIYO_9_2 { get; set; }
        public string CUSTOM_NAIYO_9_3 { get; set; }
        public string CUSTOM_NAIYO_9_9 { get; set; }

        /// <summary>
        /// This is the last block of the group, with first index 10. Adding a new first index means
        /// declaring four more properties with the same suffixes, because nothing generates them.
        /// </summary>
        public string CUSTOM_NAIYO_10_1 { get; set; }
        public string CUSTOM_NAIYO_10_2 { get; set; }
        public string CUSTOM_NAIYO_10_3 { get; set; }
        public string CUSTOM_NAIYO_10_9 { get; set; }

        #endregion

        #region active評価

        /// <summary>
        /// This grid has three numeric parts: the first runs 1 to 10, the second takes 1, 2, 3 or
        /// 9, and the third runs 1 to 3. That gives 4 × 3 = 12 strings per first index and 10 × 12
        /// = 120 in all. For example, CUSTOM_HYOKA_4_9_2 has first index 4, second 9 and third 2.
        /// </summary>
        public string CUSTOM_HYOKA_1_1_1 { get; set; }
        public string CUSTOM_HYOKA_1_1_2 { get; set; }
        public string CUSTOM_HYOKA_1_1_3 { get; set; }

        public string CUSTOM_HYOKA_1_2_1 { get; set; }
        public string CUSTOM_HYOKA_1_2_2 { get; set; }
        public string CUSTOM_HYOKA_1_2_3 { get; set; }

        public string CUSTOM_HYOKA_1_3_1 { get; set; }
        public string CUSTOM_HYOKA_1_3_2 { get; set; }
        public string CUSTOM_HYOKA_1_3_3 { get; set; }

        /// <summary>
        /// The second-index-9 block also carries three third-index slots, like the 1, 2 and 3
        /// blocks. So for any first index n, the names run n_1_1 through n_3_3 and then n_9_1
        /// through n_9_3.
        /// </summary>
        public string CUSTOM_HYOKA_1_9_1 { get; set; }
        public string CUSTOM_HYOKA_1_9_2 { get; set; }
        public string CUSTOM_HYOKA_1_9_3 { get; set; }

        public string CUSTOM_HYOKA_2_1_1 { get; set; }
        public string CUSTOM_HYOKA_2_1_2 { get; set; }
        public string CUSTOM_HYOKA_2_1_3 { get; set; }

        public string CUSTOM_HYOKA_2_2_1 { get; set; }
        public string CUSTOM_HYOKA_2_2_2 { get; set; }
        public string CUSTOM_HYOKA_2_2_3 { get; set; }

        public string CUSTOM_HYOKA_2_3_1 { get; set; }
        public string CUSTOM_HYOKA_2_3_2 { get; set; }
        public string CUSTOM_HYOKA_2_3_3 { get; set; }

        public string CUSTOM_HYOKA_2_9_1 { get; set; }
        public string CUSTOM_HYOKA_2_9_2 { get; set; }
        public string CUSTOM_HYOKA_2_9_3 { get; set; }

        public string CUSTOM_HYOKA_3_1_1 { get; set; }
        public string CUSTOM_HYOKA_3_1_2 { get; set; }
        public string CUSTOM_HYOKA_3_1_3 { get; set; }

        public string CUSTOM_HYOKA_3_2_1 { get; set; }
        public string CUSTOM_HYOKA_3_2_2 { get; set; }
        public string CUSTOM_HYOKA_3_2_3 { get; set; }

        public string CUSTOM_HYOKA_3_3_1 { get; set; }
        public string CUSTOM_HYOKA_3_3_2 { get; set; }
        public string CUSTOM_HYOKA_3_3_3 { get; set; }

        public string CUSTOM_HYOKA_3_9_1 { get; set; }
        public string CUSTOM_HYOKA_3_9_2 { get; set; }
        public string CUSTOM_HYOKA_3_9_3 { get; set; }

        public string CUSTOM_HYOKA_4_1_1 { get; set; }
        public string CUSTOM_HYOKA_4_1_2 { get; set; }
        public string CUSTOM_HYOKA_4_1_3 { get; set; }

        public string CUSTOM_HYOKA_4_2_1 { get; set; }
        public string CUSTOM_HYOKA_4_2_2 { get; set; }
        public string CUSTOM_HYOKA_4_2_3 { get; set; }

        public string CUSTOM_HYOKA_4_3_1 { get; set; }
        public string CUSTOM_HYOKA_4_3_2 { get; set; }
        public string CUSTOM_HYOKA_4_3_3 { get; set; }

        public string CUSTOM_HYOKA_4_9_1 { get; set; }
        public string CUSTOM_HYOKA_4_9_2 { get; set; }
        public string CUSTOM_HYOKA_4_9_3 { get; set; }

        /// <summary>
        /// The pattern repeats unchanged for every first index from 1 to 10. A property left out of
        /// one block would break any code that expects all twelve names per index.
        /// </summary>
        public string CUSTOM_HYOKA_5_1_1 { get; set; }
        public string CUSTOM_HYOKA_5_1_2 { get; set; }
        public string CUSTOM_HYOKA_5_1_3 { get; set; }

        public string CUSTOM_HYOKA_5_2_1 { get; set; }
        public string CUSTOM_HYOKA_5_2_2 { get; set; }
        public string CUSTOM_HYOKA_5_2_3 { get; set; }

        public string CUSTOM_HYOKA_5_3_1 { get; set; }
        public string CUSTOM_HYOKA_5_3_2 { get; set; }
        public string CUSTOM_HYOKA_5_3_3 { get; set; }

        public string CUSTOM_HYOKA_5_9_1 { get; set; }
        public string CUSTOM_HYOKA_5_9_2 { get; set; }
        public string CUSTOM_HYOKA_5_9_3 { get; set; }

        public string CUSTOM_HYOKA_6_1_1 { get; set; }
        public string CUSTOM_HYOKA_6_1_2 { get; set; }
        public string CUSTOM_HYOKA_6_1_3 { get; set; }

        public string CUSTOM_HYOKA_6_2_1 { get; set; }
        public string CUSTOM_HYOKA_6_2_2 { get; set; }
        public string CUSTOM_HYOKA_6_2_3 { get; set; }

        public string CUSTOM_HYOKA_6_3_1 { get; set; }
        public string CUSTOM_HYOKA_6_3_2 { get; set; }
        public string CUSTOM_HYOKA_6_3_3 { get; set; }

        public string CUSTOM_HYOKA_6_9_1 { get; set; }
        public string CUSTOM_HYOKA_6_9_2 { get; set; }
        public string CUSTOM_HYOKA_6_9_3 { get; set; }

        public string CUSTOM_HYOKA_7_1_1 { get; set; }
        public string CUSTOM_HYOKA_7_1_2 { get; set; }
        public string CUSTOM_HYOKA_7_1_3 { get; set; }

        public string CUSTOM_HYOKA_7_2_1 { get; set; }
        public string CUSTOM_HYOKA_7_2_2 { get; set; }
        public string CUSTOM_HYOKA_7_2_3 { get; set; }

        public string CUSTOM_HYOKA_7_3_1 { get; set; }
        public string CUSTOM_HYOKA_7_3_2 { get; set; }
        public string CUSTOM_HYOKA_7_3_3 { get; set; }

        public string CUSTOM_HYOKA_7_9_1 { get; set; }
        public string CUSTOM_HYOKA_7_9_2 { get; set; }
        public string CUSTOM_HYOKA_7_9_3 { get; set; }

        public string CUSTOM_HYOKA_8_1_1 { get; set; }
        public string CUSTOM_HYOKA_8_1_2 { get; set; }
        public string CUSTOM_HYOKA_8_1_3 { get; set; }

        public string CUSTOM_HYOKA_8_2_1 { get; set; }
        public string CUSTOM_HYOKA_8_2_2 { get; set; }
        public string CUSTOM_HYOKA_8_2_3 { get; set; }

        public string CUSTOM_HYOKA_8_3_1 { get; set; }
        public string CUSTOM_HYOKA_8_3_2 { get; set; }
        public string CUSTOM_HYOKA_8_3_3 { get; set; }

        public string CUSTOM_HYOKA_8_9_1 { get; set; }
        public string CUSTOM_HYOKA_8_9_2 { get; set; }
        public string CUSTOM_HYOKA_8_9_3 { get; set; }

        public string CUSTOM_HYOKA_9_1_1 { get; set; }
        public string CUSTOM_HYOKA_9_1_2 { get; set; }
        public string CUSTOM_HYOKA_9_1_3 { get; set; }

        public string CUSTOM_HYOKA_9_2_1 { get; set; }
        public string CUSTOM_HYOKA_9_2_2 { get; set; }
        public string CUSTOM_HYOKA_9_2_3 { get; set; }

        public string CUSTOM_HYOKA_9_3_1 { get; set; }
        public string CUSTOM_HYOKA_9_3_2 { get; set; }
        public string CUSTOM_HYOKA_9_3_3 { get; set; }

        public string CUSTOM_HYOKA_9_9_1 { get; set; }
        public string CUSTOM_HYOKA_9_9_2 { get; set; }
        public string CUSTOM_HYOKA_9_9_3 { get; set; }

        public string CUSTOM_HYOKA_10_1_1 { get; set; }
        public string CUSTOM_HYOKA_10_1_2 { get; set; }
        public string CUSTOM_HYOKA_10_1_3 { get; set; }

        public string CUSTOM_HYOKA_10_2_1 { get; set; }
        public string CUSTOM_HYOKA_10_2_2 { get; set; }
        public string CUSTOM_HYOKA_10_2_3 { get; set; }

        public string CUSTOM_HYOKA_10_3_1 { get; set; }
        public string CUSTOM_HYOKA_10_3_2 { get; set; }
        public string CUSTOM_HYOKA_10_3_3 { get; set; }

        /// <summary>
        /// This is the final slot of the 120-entry grid. The third index never exceeds 3 in this
        /// declaration.
        /// </summary>
        public string CUSTOM_HYOKA_10_9_1 { get; set; }
        public string CUSTOM_HYOKA_10_9_2 { get; set; }
        public string CUSTOM_HYOKA_10_9_3 { get; set; }

        #endregion

        #region 数字評価

        /// <summary>
        /// This grid has two numeric parts: the first runs 1 to 10 and the second takes 1, 2, 3 or
        /// 9, giving 4 per first index and 40 strings. Although the region heading and the name
        /// suggest numbers, every slot is typed string, so no numeric range or format is enforced
        /// here.
        /// </summary>
        public string CUSTOM_NUM_HYOKA_1_1 { get; set; } 
        public string CUSTOM_NUM_HYOKA_1_2 { get; set; }
        public string CUSTOM_NUM_HYOKA_1_3 { get; set; }
        /// <summary>
        /// As in the other groups, 9 follows 3 directly in the second index.
        /// </summary>
        public string CUSTOM_NUM_HYOKA_1_9 { get; set; }

        public string CUSTOM_NUM_HYOKA_2_1 { get; set; }
        public string CUSTOM_NUM_HYOKA_2_2 { get; set; }
        public string CUSTOM_NUM_HYOKA_2_3 { get; set; }
        public string CUSTOM_NUM_HYOKA_2_9 { get; set; }

        public string CUSTOM_NUM_HYOKA_3_1 { get; set; }
        public string CUSTOM_NUM_HYOKA_3_2 { get; set; }
        public string CUSTOM_NUM_HYOKA_3_3 { get; set; }
        public string CUSTOM_NUM_HYOKA_3_9 { get; set; }

        public string CUSTOM_NUM_HYOKA_4_1 { get; set; }
        public string CUSTOM_NUM_HYOKA_4_2 { get; set; }
        public string CUSTOM_NUM_HYOKA_4_3 { get; set; }
        public string CUSTOM_NUM_HYOKA_4_9 { get; set; }

        public string CUSTOM_NUM_HYOKA_5_1 { get; set; }
        public string CUSTOM_NUM_HYOKA_5_2 { get; set; }
        public string CUSTOM_NUM_HYOKA_5_3 { get; set; }
        public string CUSTOM_NUM_HYOKA_5_9 { get; set; }

        public string CUSTOM_NUM_HYOKA_6_1 { get; set; }
        public string CUSTOM_NUM_HYOKA_6_2 { get; set; }
        public string CUSTOM_NUM_HYOKA_6_3 { get; set; }
        public string CUSTOM_NUM_HYOKA_6_9 { get; set; }

        public string CUSTOM_NUM_HYOKA_7_1 { get; set; }
        public string CUSTOM_NUM_HYOKA_7_2 { get; set; }
        public string CUSTOM_NUM_HYOKA_7_3 { get; set; }
        public string CUSTOM_NUM_HYOKA_7_9 { get; set; }

        public string CUSTOM_NUM_HYOKA_8_1 { get; set; }
        public string CUSTOM_NUM_HYOKA_8_2 { get; set; }
        public string CUSTOM_NUM_HYOKA_8_3 { get; set; }
        public string CUSTOM_NUM_HYOKA_8_9 { get; set; }

        public string CUSTOM_NUM_HYOKA_9_1 { get; set; }
        public string CUSTOM_NUM_HYOKA_9_2 { get; set; }
        public string CUSTOM_NUM_HYOKA_9_3 { get; set; }
        public string CUSTOM_NUM_HYOKA_9_9 { get; set; }

        public string CUSTOM_NUM_HYOKA_10_1 { get; set; }
        public string CUSTOM_NUM_HYOKA_10_2 { get; set; }
        public string CUSTOM_NUM_HYOKA_10_3 { get; set; }
        public string CUSTOM_NUM_HYOKA_10_9 { get; set; }

        /// <summary>
        /// This is a second 40-slot grid with the same indices as the CUSTOM_NUM_HYOKA properties.
        /// Each CUSTOM_SNUM_HYOKA_a_b is separate storage. Setting CUSTOM_NUM_HYOKA_3_2 does not
        /// change CUSTOM_SNUM_HYOKA_3_2, and the reverse holds too.
        /// </summary>
        public string CUSTOM_SNUM_HYOKA_1_1 { get; set; }
        public string CUSTOM_SNUM_HYOKA_1_2 { get; set; }
        public string CUSTOM_SNUM_HYOKA_1_3 { get; set; }
        public string CUSTOM_SNUM_HYOKA_1_9 { get; set; }

        public string CUSTOM_SNUM_HYOKA_2_1 { get; set; }
        public string CUSTOM_SNUM_HYOKA_2_2 { get; set; }
        public string CUSTOM_SNUM_HYOKA_2_3 { get; set; }
        public string CUSTOM_SNUM_HYOKA_2_9 { get; set; }

        public string CUSTOM_SNUM_HYOKA_3_1 { get; set; }
        public string CUSTOM_SNUM_HYOKA_3_2 { get; set; }
        public string CUSTOM_SNUM_HYOKA_3_3 { get; set; }
        public string CUSTOM_SNUM_HYOKA_3_9 { get; set; }

        public string CUSTOM_SNUM_HYOKA_4_1 { get; set; }
        public string CUSTOM_SNUM_HYOKA_4_2 { get; set; }
        public string CUSTOM_SNUM_HYOKA_4_3 { get; set; }
        public string CUSTOM_SNUM_HYOKA_4_9 { get; set; }

        public string CUSTOM_SNUM_HYOKA_5_1 { get; set; }
        public string CUSTOM_SNUM_HYOKA_5_2 { get; set; }
        public string CUSTOM_SNUM_HYOKA_5_3 { get; set; }
        public string CUSTOM_SNUM_HYOKA_5_9 { get; set; }

        public string CUSTOM_SNUM_HYOKA_6_1 { get; set; }
        public string CUSTOM_SNUM_HYOKA_6_2 { get; set; }
        public string CUSTOM_SNUM_HYOKA_6_3 { get; set; }
        public string CUSTOM_SNUM_HYOKA_6_9 { get; set; }

        public string CUSTOM_SNUM_HYOKA_7_1 { get; set; }
        public string CUSTOM_SNUM_HYOKA_7_2 { get; set; }
        public string CUSTOM_SNUM_HYOKA_7_3 { get; set; }
        public string CUSTOM_SNUM_HYOKA_7_9 { get; set; }

        public string CUSTOM_SNUM_HYOKA_8_1 { get; set; }
        public string CUSTOM_SNUM_HYOKA_8_2 { get; set; }
        public string CUSTOM_SNUM_HYOKA_8_3 { get; set; }
        public string CUSTOM_SNUM_HYOKA_8_9 { get; set; }

        public string CUSTOM_SNUM_HYOKA_9_1 { get; set; }
        public string CUSTOM_SNUM_HYOKA_9_2 { get; set; }
        public string CUSTOM_SNUM_HYOKA_9_3 { get; set; }
        public string CUSTOM_SNUM_HYOKA_9_9 { get; set; }

        public string CUSTOM_SNUM_HYOKA_10_1 { get; set; }
        public string CUSTOM_SNUM_HYOKA_10_2 { get; set; }
        public string CUSTOM_SNUM_HYOKA_10_3 { get; set; }
        /// <summary>
        /// This ends the second numeric grid. The two grids together hold 80 strings in this
        /// declaration.
        /// </summary>
        public string CUSTOM_SNUM_HYOKA_10_9 { get; set; }

        #endregion

        #region ABC評価

        /// <summary>
        /// This grid has the same 10 × 4 shape as the numeric grids, giving 40 strings. The values
        /// are plain strings, so nothing here limits what letters or text they may contain.
        /// </summary>
        public string CUSTOM_ABC_HYOKA_1_1 { get; set; }
        public string CUSTOM_ABC_HYOKA_1_2 { get; set; }
        public string CUSTOM_ABC_HYOKA_1_3 { get; set; }
        public string CUSTOM_ABC_HYOKA_1_9 { get; set; }

        public string CUSTOM_ABC_HYOKA_2_1 { get; set; }
        public string CUSTOM_ABC_HYOKA_2_2 { get; set; }
        public string CUSTOM_ABC_HYOKA_2_3 { get; set; }
        public string CUSTOM_ABC_HYOKA_2_9 { get; set; }

        public string CUSTOM_ABC_HYOKA_3_1 { get; set; }
        public string CUSTOM_ABC_HYOKA_3_2 { get; set; }
        public string CUSTOM_ABC_HYOKA_3_3 { get; set; }
        public string CUSTOM_ABC_HYOKA_3_9 { get; set; }

        public string CUSTOM_ABC_HYOKA_4_1 { get; set; }
        public string CUSTOM_ABC_HYOKA_4_2 { get; set; }
        public string CUSTOM_ABC_HYOKA_4_3 { get; set; }
        public string CUSTOM_ABC_HYOKA_4_9 { get; set; }

        public string CUSTOM_ABC_HYOKA_5_1 { get; set; }
        public string CUSTOM_ABC_HYOKA_5_2 { get; set; }
        public string CUSTOM_ABC_HYOKA_5_3 { get; set; }
        public string CUSTOM_ABC_HYOKA_5_9 { get; set; }

        public string CUSTOM_ABC_HYOKA_6_1 { get; set; }
        public string CUSTOM_ABC_HYOKA_6_2 { get; set; }
        public string CUSTOM_ABC_HYOKA_6_3 { get; set; }
        public string CUSTOM_ABC_HYOKA_6_9 { get; set; }

        public string CUSTOM_ABC_HYOKA_7_1 { get; set; }
        public string CUSTOM_ABC_HYOKA_7_2 { get; set; }
        public string CUSTOM_ABC_HYOKA_7_3 { get; set; }
        public string CUSTOM_ABC_HYOKA_7_9 { get; set; }

        public string CUSTOM_ABC_HYOKA_8_1 { get; set; }
        public string CUSTOM_ABC_HYOKA_8_2 { get; set; }
        public string CUSTOM_ABC_HYOKA_8_3 { get; set; }
        public string CUSTOM_ABC_HYOKA_8_9 { get; set; }

        public string CUSTOM_ABC_HYOKA_9_1 { get; set; }
        public string CUSTOM_ABC_HYOKA_9_2 { get; set; }
        public string CUSTOM_ABC_HYOKA_9_3 { get; set; }
        public string CUSTOM_ABC_HYOKA_9_9 { get; set; }

        public string CUSTOM_ABC_HYOKA_10_1 { get; set; }
        public string CUSTOM_ABC_HYOKA_10_2 { get; set; }
        public string CUSTOM_ABC_HYOKA_10_3 { get; set; }
        public string CUSTOM_ABC_HYOKA_10_9 { get; set; }

        /// <summary>
        /// This is a parallel 40-slot grid whose indices match CUSTOM_ABC_HYOKA. As with the
        /// numeric pair, the two grids are independent, and any correspondence between matching
        /// slots has to be kept by the code that fills them.
        /// </summary>
        public string CUSTOM_SABC_HYOKA_1_1 { get; set; }
        public string CUSTOM_SABC_HYOKA_1_2 { get; set; }
        public string CUSTOM_SABC_HYOKA_1_3 { get; set; }
        public string CUSTOM_SABC_HYOKA_1_9 { get; set; }

        public string CUSTOM_SABC_HYOKA_2_1 { get; set; }
        public string CUSTOM_SABC_HYOKA_2_2 { get; set; }
        public string CUSTOM_SABC_HYOKA_2_3 { get; set; }
        public string CUSTOM_SABC_HYOKA_2_9 { get; set; }

        public string CUSTOM_SABC_HYOKA_3_1 { get; set; }
        public string CUSTOM_SABC_HYOKA_3_2 { get; set; }
        public string CUSTOM_SABC_HYOKA_3_3 { get; set; }
        public string CUSTOM_SABC_HYOKA_3_9 { get; set; }

        public string CUSTOM_SABC_HYOKA_4_1 { get; set; }
        public string CUSTOM_SABC_HYOKA_4_2 { get; set; }
        public string CUSTOM_SABC_HYOKA_4_3 { get; set; }
        public string CUSTOM_SABC_HYOKA_4_9 { get; set; }

        public string CUSTOM_SABC_HYOKA_5_1 { get; set; }
        public string CUSTOM_SABC_HYOKA_5_2 { get; set; }
        public string CUSTOM_SABC_HYOKA_5_3 { get; set; }
        public string CUSTOM_SABC_HYOKA_5_9 { get; set; }

        public string CUSTOM_SABC_HYOKA_6_1 { get; set; }
        public string CUSTOM_SABC_HYOKA_6_2 { get; set; }
        public string CUSTOM_SABC_HYOKA_6_3 { get; set; }
        public string CUSTOM_SABC_HYOKA_6_9 { get; set; }

        public string CUSTOM_SABC_HYOKA_7_1 { get; set; }
        public string CUSTOM_SABC_HYOKA_7_2 { get; set; }
        public string CUSTOM_SABC_HYOKA_7_3 { get; set; }
        public string CUSTOM_SABC_HYOKA_7_9 { get; set; }

        public string CUSTOM_SABC_HYOKA_8_1 { get; set; }
        public string CUSTOM_SABC_HYOKA_8_2 { get; set; }
        public string CUSTOM_SABC_HYOKA_8_3 { get; set; }
        public string CUSTOM_SABC_HYOKA_8_9 { get; set; }

        public string CUSTOM_SABC_HYOKA_9_1 { get; set; }
        public string CUSTOM_SABC_HYOKA_9_2 { get; set; }
        public string CUSTOM_SABC_HYOKA_9_3 { get; set; }
        /// <summary>
        /// The trailing spaces after this property do not affect the declaration.
        /// </summary>
        public string CUSTOM_SABC_HYOKA_9_9 { get; set; }             

        public string CUSTOM_SABC_HYOKA_10_1 { get; set; }
        public string CUSTOM_SABC_HYOKA_10_2 { get; set; }
        public string CUSTOM_SABC_HYOKA_10_3 { get; set; }
        /// <summary>
        /// This is the last property of this declaration. Here TuutiSidoData holds 12 + 120 + 40 +
        /// 40 + 40 + 40 = 292 string properties, all null by default.
        /// </summary>
        public string CUSTOM_SABC_HYOKA_10_9 { get; set; }

        #endregion
    }
    #endregion

    #region class TuutiSyoshikiData

    /// <summary>
    /// These are print layout settings for one document. Four properties share
    /// TUUTI_SYOSHIKI_KANTEN_DISP_TYPE, and both FormatType and OutputType are typed
    /// TUUTI_SHOSHIKI_FORMAT_TYPE, so a value valid for one is valid for the other. The three
    /// List&lt;bool&gt; properties start null and have no fixed length, so callers must assign them
    /// before indexing. The meaning of each position is set by whoever fills the list. No IsDisp
    /// flag is tied to its matching list, so a list may be filled while its flag is false.
    /// </summary>
    public class TuutiSyoshikiData
    {
        /// <summary>
        /// 用紙サイズ
        /// </summary>
        public TUUTI_SHOSHIKI_PAPER_SIZE PaperSize { get; set; }

        /// <summary>
        /// フォーマット形式(2018年度時点では、A3サイズ固定出力なので、未使用となりました)
        /// </summary>
        public TUUTI_SHOSHIKI_FORMAT_TYPE FormatType { get; set; }

        /// <summary>
        /// 出力形式(2018年度時点では、A3サイズ固定出力なので、未使用となりました)
        /// </summary>
        public TUUTI_SHOSHIKI_FORMAT_TYPE OutputType { get; set; }

        /// <summary>
        /// 学習欄の表示方法
        /// </summary>
        public TUUTI_SYOSHIKI_KANTEN_DISP_TYPE GakusyuDispType { get; set; }

        /// <summary>
        /// 行動欄の表示方法
        /// </summary>
        public TUUTI_SYOSHIKI_KANTEN_DISP_TYPE KodoDispType { get; set; }

        /// <summary>
        /// 学習評価の表示方法
        /// </summary>
        public TUUTI_SYOSHIKI_KANTEN_DISP_TYPE GakusyuHyokaDispType { get; set; }

        /// <summary>
        /// 学習評定を出力するか
        /// </summary>
        public bool IsOutputGakusyuHyotei { get; set; }

        /// <summary>
        /// 行動評価の表示方法
        /// </summary>
        public TUUTI_SYOSHIKI_KANTEN_DISP_TYPE KodoHyokaDispType { get; set; }

        /// <summary>
        /// 学習欄を出力するか
        /// </summary>
        public bool IsDispGakusyuField { get; set; }

        /// <summary>
        /// 行動欄を出力するか
        /// </summary>
        public bool IsDispKodoField { get; set; }

        /// <summary>
        /// 道徳欄を出力するか
        /// </summary>
        public bool IsDispDoutokuField { get; set; }

        /// <summary>
        /// 外国語活動欄を出力するか
        /// </summary>
        public bool IsDispGaikokugoKatudoField { get; set; }

        /// <summary>
        /// 総合的な学習欄を出力するか
        /// </summary>
        public bool IsDispSogoGakusyuJikanField { get; set; }

        /// <summary>
        /// 特別活動欄を出力するか
        /// </summary>
        public bool IsDispTokubetuKatudoField { get; set; }

        /// <summary>
        /// 総合所見欄を出力するか
        /// </summary>
        public bool IsDispSogoSyokenField { get; set; }

        /// <summary>
        /// 出欠欄を出力するか
        /// </summary>
        public bool IsDispSyukketuField { get; set; }

        /// <summary>
        /// 外国語活動欄選択内容
        /// </summary>
        public List<bool> GaikokugoKatudoItems { get; set; }

        /// <summary>
        /// 総合的な学習欄選択内容
        /// </summary>
        public List<bool> SogoGakusyuKantenItems { get; set; }

        /// <summary>
        /// 特別活動欄選択内容
        /// </summary>
        public List<bool> TokubetuKatudoKantenItems { get; set; }

        /// <summary>
        /// 出欠欄の表示単位
        /// </summary>
        public TUUTI_SHOSHIKI_SYUKKETU_DISP_TYPE DispMonthOrGakki { get; set; }


        /// <summary>
        /// This string sits beside the enum-typed PaperSize, and neither property updates the
        /// other. Code that writes one and reads the other sees null or a stale value unless both
        /// are set.
        /// </summary>
        public string PAPER_SIZE { get; set; }


    }
    #endregion

    #region class UserCustomKomokuData

    /// <summary>
    /// ユーザ設定項目
    /// </summary>
    public class UserCustomKomokuData
    {
        /// <summary>
        /// These are user-defined item records. The integer codes default to 0, so an unassigned
        /// code cannot be told apart from a real code of 0 by looking at the object alone.
        /// </summary>
        public int CUSTOM_TYPE_CD { get; set; }
        /// <summary>
        /// CUSTOM_TYPE_NAME and CUSTOM_TYPE_RENAME are separate strings. Nothing here falls back
        /// from one to the other when either is null.
        /// </summary>
        public string CUSTOM_TYPE_NAME { get; set; }
        public string CUSTOM_TYPE_RENAME { get; set; }
        /// <summary>
        /// CLASS_CD, KYOKA_CD, GAKUNEN_CD and GAKKI_CD are independent ints with no range check.
        /// Negative or out-of-range values are stored as given.
        /// </summary>
        public int CLASS_CD { get; set; }
        public int KYOKA_CD { get; set; }
        public int GAKUNEN_CD { get; set; }
        public int GAKKI_CD { get; set; }
        /// <summary>
        /// IS_USE is a byte, not a bool, so it can hold any value from 0 to 255. Whether only 0 and
        /// 1 appear, and whether a nonzero value other than 1 counts as set, depends on the code
        /// that reads it.
        /// </summary>
        public byte IS_USE { get; set; }
        /// <summary>
        /// IS_DEL has the same byte type and 0 to 255 range as IS_USE. Setting one does not affect
        /// the other, so an item can carry both flags at once.
        /// </summary>
        public byte IS_DEL { get; set; }
        /// <summary>
        /// ORDERNO is only stored here. No comparer or sort is defined on this type, so any
        /// ordering of a list of these records happens elsewhere by reading this value.
        /// </summary>
        public int ORDERNO { get; set; }
        /// <summary>
        /// NENDO is an int and defaults to 0 when never assigned.
        /// </summary>
        public int NENDO { get; set; }
        /// <summary>
        /// CUSTOM_TYPE_TEXT is an independent string, null by default, with no length limit.
        /// </summary>
        public string CUSTOM_TYPE_TEXT { get; set; }
        /// <summary>
        /// This is a string, while the other code fields are ints. It is not computed from
        /// CUSTOM_TYPE_CD or the other codes, so keeping it consistent with them is up to the code
        /// that fills the record.
        /// </summary>
        public string CUSTOM_TYPE_FULL_CD { get; set; }
    }

    #endregion

    #region class ValidateData

    /// <summary>
    /// ValidateData holds three string properties with no constructor. A new instance has KEY,
    /// CAPTION and VALUE all null, and nothing here checks that KEY is unique when several
    /// instances are kept in a collection.
    /// </summary>
    public class ValidateData
    {
        /// <summary>
        /// KEY is stored as given, and two instances with the same KEY are not treated as equal.
        /// The class does not override Equals or GetHashCode, so equality is by reference.
        /// </summary>
        public string KEY { get; set; }
        public string CAPTION { get; set; }
        /// <summary>
        /// VALUE is a string even when it carries a number or a date. Any parsing or format check
        /// happens in code that reads it.
        /// </summary>
        public string VALUE { get; set; }
    }

    #endregion

    #region class WizardInfo

    /// <summary>
    /// WizardInfo holds six int properties, each 0 until set. CLASS_CD and CLASS_ID are separate
    /// fields, so assigning one leaves the other at its previous value. Callers that need both must
    /// set both.
    /// </summary>
    public class WizardInfo
    {
        //対象年度
        public int NENDO { get; set; }

        //対象学期制
        public int GAKKISEI { get; set; }

        //担任していない先生CDをセット
        public int TEACHER_CD { get; set; }

        //GROUP_KUBUN_CDが2（≒授業クラス）の場合の、クラスCD
        public int CLASS_CD { get; set; }

        //トランザクション処理用のCLASS_IDをセット
        public int CLASS_ID { get; set; }

        //学年CD
        public int GAKUNEN_CD { get; set; }
    }

    #endregion

    #region class LinkExcelData

    /// <summary>
    /// Excel連携に関わる各種情報をまとめる
    /// </summary>
    public class LinkExcelData
    {
        /// <summary>
        /// 出力用Excelファイル情報
        /// </summary>
        public ExcelWrap File { get; set; }

        /// <summary>
        /// 出力用Excel自動設定情報
        /// </summary>
        public List<LinkJidoData> ExcelJidoList { get; set; }
         /// <summary>
        /// 対象学年リスト
        /// </summary>
        public int[] GakunenList { get; set; }
    }
    #endregion
}
