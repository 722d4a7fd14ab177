/*
 * Holds, as plain settable properties, one set of report-card values. First come header fields for
 * the year, school, principal, end date, teacher, class and child. Then come large grids of string
 * slots whose names carry up to three numeric indices. Nothing here computes or checks anything:
 * each member is an auto-property, so the string slots start as null and the two int fields start
 * at 0 until a caller assigns them. Because the class is partial, members declared in other parts
 * join this same type. The using directive is what lets the capitalised String type name resolve.
 */
using System;
namespace zaltaZo.Data.Entities
{
  //通知表作成データクラス
  public partial class TuutiSidoData
  {
    //出席番号
    public int SYUSSEKI_BANGO { get; set; }
    //児童CD
    public int JIDO_CD { get; set; }
    //年度（元号）
    public String NENDO_GENGOU { get; set; }
    //年度（和暦）
    public String NENDO_WAREKI { get; set; }
    //年度（年度名）
    public String NENDO_NAME { get; set; }
    //通知表（題名）
    public String TITLE_NAME { get; set; }
    //学校
    public String GAKKO_NAME { get; set; }
    //校長
    public String KOCYO_NAME { get; set; }
    //終了年
    public String SYURYO_YEAR { get; set; }
    //終了月
    public String SYURYO_MONTH { get; set; }
    //終了日
    public String SYURYO_DAY { get; set; }
    //終了年月日
    public String SYURYO_DATE { get; set; }
    //担任
    public String TEACHER_NAME { get; set; }
    //出席番号
    public String SHUSSEKI_NO { get; set; }
    //児童名
    public String JIDO_NAME { get; set; }
    //クラス名
    public String CLASS_NAME { get; set; }
    //学年
    public String GAKUNEN_CD { get; set; }

    //外国語記録欄明細1
    public String GAIKOKU_1_0_0 { get; set; }
    /// <summary>
    /// The three GAIKOKU groups share one shape: a group number, a middle index that is 0 in every
    /// property here, and a last index from 0 to 3, giving four slots per group.
    /// </summary>
    public String GAIKOKU_1_0_1 { get; set; }
    public String GAIKOKU_1_0_2 { get; set; }
    public String GAIKOKU_1_0_3 { get; set; }
    //外国語記録欄明細2
    public String GAIKOKU_2_0_0 { get; set; }
    /// <summary>
    /// Group 2 has exactly the same four suffixes as group 1, so code that fills a group by looping
    /// the last index from 0 to 3 works for each of the three groups unchanged.
    /// </summary>
    public String GAIKOKU_2_0_1 { get; set; }
    public String GAIKOKU_2_0_2 { get; set; }
    public String GAIKOKU_2_0_3 { get; set; }
    //外国語記録欄明細3
    public String GAIKOKU_3_0_0 { get; set; }
    /// <summary>
    /// Group 3 ends the GAIKOKU grid in this part of the class, so a generated name such as
    /// GAIKOKU_4_0_0 would have no property to match here.
    /// </summary>
    public String GAIKOKU_3_0_1 { get; set; }
    public String GAIKOKU_3_0_2 { get; set; }
    public String GAIKOKU_3_0_3 { get; set; }


    //学習記録欄明細
    public String GAKUSYU_1_1_0 { get; set; }
    /// <summary>
    /// GAKUSYU names read as GAKUSYU_a_b_c. Within each group a, the row index b runs from 1 to 9.
    /// The last index c runs from 0 up to a row-dependent limit and then skips straight to 9. The
    /// set of c values therefore varies by row and has a gap, so a loop over c has to use each
    /// row's own list rather than a plain numeric range.
    /// </summary>
    public String GAKUSYU_1_1_1 { get; set; }
    public String GAKUSYU_1_1_2 { get; set; }
    public String GAKUSYU_1_1_3 { get; set; }
    public String GAKUSYU_1_1_4 { get; set; }
    public String GAKUSYU_1_1_5 { get; set; }
    /// <summary>
    /// Row b = 1 is the widest. After c = 0 to 5 it jumps to 9, giving seven slots where most rows
    /// have six. For example, GAKUSYU_1_1_5 exists but GAKUSYU_1_2_5 does not.
    /// </summary>
    public String GAKUSYU_1_1_9 { get; set; }
    /// <summary>
    /// Rows b = 2, 3 and 4 each take c = 0 to 4 and then 9, which is six slots per row.
    /// </summary>
    public String GAKUSYU_1_2_0 { get; set; }
    public String GAKUSYU_1_2_1 { get; set; }
    public String GAKUSYU_1_2_2 { get; set; }
    public String GAKUSYU_1_2_3 { get; set; }
    public String GAKUSYU_1_2_4 { get; set; }
    public String GAKUSYU_1_2_9 { get; set; }
    public String GAKUSYU_1_3_0 { get; set; }
    public String GAKUSYU_1_3_1 { get; set; }
    public String GAKUSYU_1_3_2 { get; set; }
    public String GAKUSYU_1_3_3 { get; set; }
    public String GAKUSYU_1_3_4 { get; set; }
    public String GAKUSYU_1_3_9 { get; set; }
    public String GAKUSYU_1_4_0 { get; set; }
    public String GAKUSYU_1_4_1 { get; set; }
    public String GAKUSYU_1_4_2 { get; set; }
    public String GAKUSYU_1_4_3 { get; set; }
    public String GAKUSYU_1_4_4 { get; set; }
    public String GAKUSYU_1_4_9 { get; set; }
    /// <summary>
    /// Row b = 5 is the narrowest: c goes from 0 to 3 and then to 9, giving five slots. So
    /// GAKUSYU_1_5_4 is not declared, even though rows 4 and 6 both have a _4 slot.
    /// </summary>
    public String GAKUSYU_1_5_0 { get; set; }
    public String GAKUSYU_1_5_1 { get; set; }
    public String GAKUSYU_1_5_2 { get; set; }
    public String GAKUSYU_1_5_3 { get; set; }
    /// <summary>
    /// A _9 slot ends every row whatever its width, so 9 is the one last index that exists for
    /// every row b in every group.
    /// </summary>
    public String GAKUSYU_1_5_9 { get; set; }

    /// <summary>
    /// Rows b = 6 through 9 return to the six-slot pattern, c = 0 to 4 and then 9. The blank line
    /// above only spaces the layout and does not change the type.
    /// </summary>
    public String GAKUSYU_1_6_0 { get; set; }
    public String GAKUSYU_1_6_1 { get; set; }
    public String GAKUSYU_1_6_2 { get; set; }
    public String GAKUSYU_1_6_3 { get; set; }
    public String GAKUSYU_1_6_4 { get; set; }
    public String GAKUSYU_1_6_9 { get; set; }
    public String GAKUSYU_1_7_0 { get; set; }
    public String GAKUSYU_1_7_1 { get; set; }
    public String GAKUSYU_1_7_2 { get; set; }
    public String GAKUSYU_1_7_3 { get; set; }
    public String GAKUSYU_1_7_4 { get; set; }
    public String GAKUSYU_1_7_9 { get; set; }
    public String GAKUSYU_1_8_0 { get; set; }
    public String GAKUSYU_1_8_1 { get; set; }
    public String GAKUSYU_1_8_2 { get; set; }
    public String GAKUSYU_1_8_3 { get; set; }
    public String GAKUSYU_1_8_4 { get; set; }
    public String GAKUSYU_1_8_9 { get; set; }
    public String GAKUSYU_1_9_0 { get; set; }
    public String GAKUSYU_1_9_1 { get; set; }
    public String GAKUSYU_1_9_2 { get; set; }
    public String GAKUSYU_1_9_3 { get; set; }
    public String GAKUSYU_1_9_4 { get; set; }
    /// <summary>
    /// An unset slot stays null. Calling an instance method such as Trim on it throws
    /// NullReferenceException, while string concatenation treats it as empty.
    /// </summary>
    public String GAKUSYU_1_9_9 { get; set; }

    /// <summary>
    /// Group a = 2 repeats group 1 row for row: seven slots in row 1, five in row 5 and six in
    /// every other row.
    /// </summary>
    public String GAKUSYU_2_1_0 { get; set; }
    public String GAKUSYU_2_1_1 { get; set; }
    public String GAKUSYU_2_1_2 { get; set; }
    public String GAKUSYU_2_1_3 { get; set; }
    public String GAKUSYU_2_1_4 { get; set; }
    public String GAKUSYU_2_1_5 { get; set; }
    public String GAKUSYU_2_1_9 { get; set; }
    public String GAKUSYU_2_2_0 { get; set; }
    public String GAKUSYU_2_2_1 { get; set; }
    public String GAKUSYU_2_2_2 { get; set; }
    public String GAKUSYU_2_2_3 { get; set; }
    public String GAKUSYU_2_2_4 { get; set; }
    public String GAKUSYU_2_2_9 { get; set; }
    public String GAKUSYU_2_3_0 { get; set; }
    public String GAKUSYU_2_3_1 { get; set; }
    public String GAKUSYU_2_3_2 { get; set; }
    public String GAKUSYU_2_3_3 { get; set; }
    public String GAKUSYU_2_3_4 { get; set; }
    public String GAKUSYU_2_3_9 { get; set; }
    public String GAKUSYU_2_4_0 { get; set; }
    public String GAKUSYU_2_4_1 { get; set; }
    public String GAKUSYU_2_4_2 { get; set; }
    public String GAKUSYU_2_4_3 { get; set; }
    public String GAKUSYU_2_4_4 { get; set; }
    public String GAKUSYU_2_4_9 { get; set; }
    public String GAKUSYU_2_5_0 { get; set; }
    public String GAKUSYU_2_5_1 { get; set; }
    public String GAKUSYU_2_5_2 { get; set; }
    public String GAKUSYU_2_5_3 { get; set; }
    /// <summary>
    /// As in group 1, row 5 of group 2 stops at _3 before its _9 slot, so GAKUSYU_2_5_4 is not a
    /// member.
    /// </summary>
    public String GAKUSYU_2_5_9 { get; set; }

    /// <summary>
    /// Rows 6 to 9 of group 2 again take c = 0 to 4 plus 9.
    /// </summary>
    public String GAKUSYU_2_6_0 { get; set; }
    public String GAKUSYU_2_6_1 { get; set; }
    public String GAKUSYU_2_6_2 { get; set; }
    public String GAKUSYU_2_6_3 { get; set; }
    public String GAKUSYU_2_6_4 { get; set; }
    public String GAKUSYU_2_6_9 { get; set; }
    public String GAKUSYU_2_7_0 { get; set; }
    public String GAKUSYU_2_7_1 { get; set; }
    public String GAKUSYU_2_7_2 { get; set; }
    public String GAKUSYU_2_7_3 { get; set; }
    public String GAKUSYU_2_7_4 { get; set; }
    public String GAKUSYU_2_7_9 { get; set; }
    public String GAKUSYU_2_8_0 { get; set; }
    public String GAKUSYU_2_8_1 { get; set; }
    public String GAKUSYU_2_8_2 { get; set; }
    public String GAKUSYU_2_8_3 { get; set; }
    public String GAKUSYU_2_8_4 { get; set; }
    public String GAKUSYU_2_8_9 { get; set; }
    public String GAKUSYU_2_9_0 { get; set; }
    public String GAKUSYU_2_9_1 { get; set; }
    public String GAKUSYU_2_9_2 { get; set; }
    public String GAKUSYU_2_9_3 { get; set; }
    public String GAKUSYU_2_9_4 { get; set; }
    public String GAKUSYU_2_9_9 { get; set; }

    /// <summary>
    /// Group a = 3 has the same row widths as groups 1 and 2. A suffix that is valid in one of
    /// these groups therefore stays valid when only the first index is changed to another of 1, 2
    /// or 3.
    /// </summary>
    public String GAKUSYU_3_1_0 { get; set; }
    public String GAKUSYU_3_1_1 { get; set; }
    public String GAKUSYU_3_1_2 { get; set; }
    public String GAKUSYU_3_1_3 { get; set; }
    public String GAKUSYU_3_1_4 { get; set; }
    public String GAKUSYU_3_1_5 { get; set; }
    public String GAKUSYU_3_1_9 { get; set; }
    public String GAKUSYU_3_2_0 { get; set; }
    public String GAKUSYU_3_2_1 { get; set; }
    public String GAKUSYU_3_2_2 { get; set; }
    public String GAKUSYU_3_2_3 { get; set; }
    public String GAKUSYU_3_2_4 { get; set; }
    public String GAKUSYU_3_2_9 { get; set; }
    public String GAKUSYU_3_3_0 { get; set; }
    public String GAKUSYU_3_3_1 { get; set; }
    public String GAKUSYU_3_3_2 { get; set; }
    public String GAKUSYU_3_3_3 { get; set; }
    public String GAKUSYU_3_3_4 { get; set; }
    public String GAKUSYU_3_3_9 { get; set; }
    public String GAKUSYU_3_4_0 { get; set; }
    public String GAKUSYU_3_4_1 { get; set; }
    public String GAKUSYU_3_4_2 { get; set; }
    public String GAKUSYU_3_4_3 { get; set; }
    public String GAKUSYU_3_4_4 { get; set; }
    public String GAKUSYU_3_4_9 { get; set; }
    public String GAKUSYU_3_5_0 { get; set; }
    public String GAKUSYU_3_5_1 { get; set; }
    public String GAKUSYU_3_5_2 { get; set; }
    public String GAKUSYU_3_5_3 { get; set; }
    /// <summary>
    /// GAKUSYU_3_5_9 closes the five-slot row 5 of group 3, right after GAKUSYU_3_5_3.
    /// </summary>
    public String GAKUSYU_3_5_9 { get; set; }

    /// <summary>
    /// Group 3 continues with the six-slot rows 6 to 9.
    /// </summary>
    public String GAKUSYU_3_6_0 { get; set; }
    public String GAKUSYU_3_6_1 { get; set; }
    public String GAKUSYU_3_6_2 { get; set; }
    public String GAKUSYU_3_6_3 { get; set; }
    public String GAKUSYU_3_6_4 { get; set; }
    public String GAKUSYU_3_6_9 { get; set; }
    public String GAKUSYU_3_7_0 { get; set; }
    public String GAKUSYU_3_7_1 { get; set; }
    public String GAKUSYU_3_7_2 { get; set; }
    public String GAKUSYU_3_7_3 { get; set; }
    public String GAKUSYU_3_7_4 { get; set; }
    public String GAKUSYU_3_7_9 { get; set; }
    public String GAKUSYU_3_8_0 { get; set; }
    public String GAKUSYU_3_8_1 { get; set; }
    public String GAKUSYU_3_8_2 { get; set; }
    public String GAKUSYU_3_8_3 { get; set; }
    public String GAKUSYU_3_8_4 { get; set; }
    public String GAKUSYU_3_8_9 { get; set; }
    public String GAKUSYU_3_9_0 { get; set; }
    public String GAKUSYU_3_9_1 { get; set; }
    public String GAKUSYU_3_9_2 { get; set; }
    public String GAKUSYU_3_9_3 { get; set; }
    public String GAKUSYU_3_9_4 { get; set; }
    public String GAKUSYU_3_9_9 { get; set; }

    /// <summary>
    /// After group 3, the first index jumps to 9. No group with a from 4 to 8 is declared in this
    /// part, so a loop over a from 1 to 9 would produce names with no matching property for those
    /// values.
    /// </summary>
    public String GAKUSYU_9_1_0 { get; set; }
    public String GAKUSYU_9_1_1 { get; set; }
    public String GAKUSYU_9_1_2 { get; set; }
    public String GAKUSYU_9_1_3 { get; set; }
    public String GAKUSYU_9_1_4 { get; set; }
    /// <summary>
    /// Group 9 keeps the same shape as the other groups, including the extra _5 slot in row 1.
    /// </summary>
    public String GAKUSYU_9_1_5 { get; set; }
    public String GAKUSYU_9_1_9 { get; set; }
    public String GAKUSYU_9_2_0 { get; set; }
    public String GAKUSYU_9_2_1 { get; set; }
    public String GAKUSYU_9_2_2 { get; set; }
    public String GAKUSYU_9_2_3 { get; set; }
    public String GAKUSYU_9_2_4 { get; set; }
    public String GAKUSYU_9_2_9 { get; set; }
    public String GAKUSYU_9_3_0 { get; set; }
    public String GAKUSYU_9_3_1 { get; set; }
    public String GAKUSYU_9_3_2 { get; set; }
    public String GAKUSYU_9_3_3 { get; set; }
    public String GAKUSYU_9_3_4 { get; set; }
    public String GAKUSYU_9_3_9 { get; set; }
    public String GAKUSYU_9_4_0 { get; set; }
    public String GAKUSYU_9_4_1 { get; set; }
    public String GAKUSYU_9_4_2 { get; set; }
    public String GAKUSYU_9_4_3 { get; set; }
    public String GAKUSYU_9_4_4 { get; set; }
    public String GAKUSYU_9_4_9 { get; set; }
    /// <summary>
    /// Row 5 of group 9 has only c = 0 to 3 and then 9, the same width as row 5 elsewhere.
    /// </summary>
    public String GAKUSYU_9_5_0 { get; set; }
    public String GAKUSYU_9_5_1 { get; set; }
    public String GAKUSYU_9_5_2 { get; set; }
    public String GAKUSYU_9_5_3 { get; set; }
    public String GAKUSYU_9_5_9 { get; set; }

    /// <summary>
    /// Rows 6 to 9 of group 9 take c = 0 to 4 plus 9.
    /// </summary>
    public String GAKUSYU_9_6_0 { get; set; }
    public String GAKUSYU_9_6_1 { get; set; }
    public String GAKUSYU_9_6_2 { get; set; }
    public String GAKUSYU_9_6_3 { get; set; }
    public String GAKUSYU_9_6_4 { get; set; }
    public String GAKUSYU_9_6_9 { get; set; }
    public String GAKUSYU_9_7_0 { get; set; }
    public String GAKUSYU_9_7_1 { get; set; }
    public String GAKUSYU_9_7_2 { get; set; }
    public String GAKUSYU_9_7_3 { get; set; }
    public String GAKUSYU_9_7_4 { get; set; }
    public String GAKUSYU_9_7_9 { get; set; }
    public String GAKUSYU_9_8_0 { get; set; }
    public String GAKUSYU_9_8_1 { get; set; }
    public String GAKUSYU_9_8_2 { get; set; }
    public String GAKUSYU_9_8_3 { get; set; }
    public String GAKUSYU_9_8_4 { get; set; }
    public String GAKUSYU_9_8_9 { get; set; }
    public String GAKUSYU_9_9_0 { get; set; }
    public String GAKUSYU_9_9_1 { get; set; }
    public String GAKUSYU_9_9_2 { get; set; }
    public String GAKUSYU_9_9_3 { get; set; }
    public String GAKUSYU_9_9_4 { get; set; }
    /// <summary>
    /// Here every index is 9. This is the last property whose name starts with GAKUSYU_ but not
    /// GAKUSYU_SNUM_.
    /// </summary>
    public String GAKUSYU_9_9_9 { get; set; }


    //学習記録欄明細（通知表連番）
    public String GAKUSYU_SNUM_1_1_0 { get; set; }
    /// <summary>
    /// Each GAKUSYU_SNUM property reuses the suffix of a GAKUSYU property. For groups 1 to 3 the
    /// a_b_c suffixes line up one-to-one between the two grids, so the counterpart of a slot can be
    /// found by putting the same suffix after the other prefix. These values are typed as String,
    /// so comparing two of them compares text: "10" orders before "9" unless a caller parses them
    /// first.
    /// </summary>
    public String GAKUSYU_SNUM_1_1_1 { get; set; }
    public String GAKUSYU_SNUM_1_1_2 { get; set; }
    public String GAKUSYU_SNUM_1_1_3 { get; set; }
    public String GAKUSYU_SNUM_1_1_4 { get; set; }
    public String GAKUSYU_SNUM_1_1_5 { get; set; }
    /// <summary>
    /// Like GAKUSYU_1_1_9, this slot closes the seven-slot first row of group 1.
    /// </summary>
    public String GAKUSYU_SNUM_1_1_9 { get; set; }
    public String GAKUSYU_SNUM_1_2_0 { get; set; }
    public String GAKUSYU_SNUM_1_2_1 { get; set; }
    public String GAKUSYU_SNUM_1_2_2 { get; set; }
    public String GAKUSYU_SNUM_1_2_3 { get; set; }
    public String GAKUSYU_SNUM_1_2_4 { get; set; }
    public String GAKUSYU_SNUM_1_2_9 { get; set; }
    public String GAKUSYU_SNUM_1_3_0 { get; set; }
    public String GAKUSYU_SNUM_1_3_1 { get; set; }
    public String GAKUSYU_SNUM_1_3_2 { get; set; }
    public String GAKUSYU_SNUM_1_3_3 { get; set; }
    public String GAKUSYU_SNUM_1_3_4 { get; set; }
    public String GAKUSYU_SNUM_1_3_9 { get; set; }
    public String GAKUSYU_SNUM_1_4_0 { get; set; }
    public String GAKUSYU_SNUM_1_4_1 { get; set; }
    public String GAKUSYU_SNUM_1_4_2 { get; set; }
    public String GAKUSYU_SNUM_1_4_3 { get; set; }
    public String GAKUSYU_SNUM_1_4_4 { get; set; }
    public String GAKUSYU_SNUM_1_4_9 { get; set; }
    /// <summary>
    /// Row 5 here again has only c = 0 to 3 plus 9, matching GAKUSYU_1_5 slot for slot.
    /// </summary>
    public String GAKUSYU_SNUM_1_5_0 { get; set; }
    public String GAKUSYU_SNUM_1_5_1 { get; set; }
    public String GAKUSYU_SNUM_1_5_2 { get; set; }
    public String GAKUSYU_SNUM_1_5_3 { get; set; }
    public String GAKUSYU_SNUM_1_5_9 { get; set; }

    /// <summary>
    /// Rows 6 to 9 of group 1 take c = 0 to 4 plus 9, mirroring the GAKUSYU rows with the same
    /// indices.
    /// </summary>
    public String GAKUSYU_SNUM_1_6_0 { get; set; }
    public String GAKUSYU_SNUM_1_6_1 { get; set; }
    public String GAKUSYU_SNUM_1_6_2 { get; set; }
    public String GAKUSYU_SNUM_1_6_3 { get; set; }
    public String GAKUSYU_SNUM_1_6_4 { get; set; }
    public String GAKUSYU_SNUM_1_6_9 { get; set; }
    public String GAKUSYU_SNUM_1_7_0 { get; set; }
    public String GAKUSYU_SNUM_1_7_1 { get; set; }
    public String GAKUSYU_SNUM_1_7_2 { get; set; }
    public String GAKUSYU_SNUM_1_7_3 { get; set; }
    public String GAKUSYU_SNUM_1_7_4 { get; set; }
    public String GAKUSYU_SNUM_1_7_9 { get; set; }
    public String GAKUSYU_SNUM_1_8_0 { get; set; }
    public String GAKUSYU_SNUM_1_8_1 { get; set; }
    public String GAKUSYU_SNUM_1_8_2 { get; set; }
    public String GAKUSYU_SNUM_1_8_3 { get; set; }
    public String GAKUSYU_SNUM_1_8_4 { get; set; }
    public String GAKUSYU_SNUM_1_8_9 { get; set; }
    public String GAKUSYU_SNUM_1_9_0 { get; set; }
    public String GAKUSYU_SNUM_1_9_1 { get; set; }
    public String GAKUSYU_SNUM_1_9_2 { get; set; }
    public String GAKUSYU_SNUM_1_9_3 { get; set; }
    public String GAKUSYU_SNUM_1_9_4 { get; set; }
    public String GAKUSYU_SNUM_1_9_9 { get; set; }

    /// <summary>
    /// Group 2 of the SNUM grid has the same row widths as GAKUSYU group 2: seven slots in row 1,
    /// five in row 5 and six elsewhere.
    /// </summary>
    public String GAKUSYU_SNUM_2_1_0 { get; set; }
    public String GAKUSYU_SNUM_2_1_1 { get; set; }
    public String GAKUSYU_SNUM_2_1_2 { get; set; }
    public String GAKUSYU_SNUM_2_1_3 { get; set; }
    public String GAKUSYU_SNUM_2_1_4 { get; set; }
    public String GAKUSYU_SNUM_2_1_5 { get; set; }
    public String GAKUSYU_SNUM_2_1_9 { get; set; }
    public String GAKUSYU_SNUM_2_2_0 { get; set; }
    public String GAKUSYU_SNUM_2_2_1 { get; set; }
    public String GAKUSYU_SNUM_2_2_2 { get; set; }
    public String GAKUSYU_SNUM_2_2_3 { get; set; }
    public String GAKUSYU_SNUM_2_2_4 { get; set; }
    public String GAKUSYU_SNUM_2_2_9 { get; set; }
    public String GAKUSYU_SNUM_2_3_0 { get; set; }
    public String GAKUSYU_SNUM_2_3_1 { get; set; }
    public String GAKUSYU_SNUM_2_3_2 { get; set; }
    public String GAKUSYU_SNUM_2_3_3 { get; set; }
    public String GAKUSYU_SNUM_2_3_4 { get; set; }
    public String GAKUSYU_SNUM_2_3_9 { get; set; }
    public String GAKUSYU_SNUM_2_4_0 { get; set; }
    public String GAKUSYU_SNUM_2_4_1 { get; set; }
    public String GAKUSYU_SNUM_2_4_2 { get; set; }
    public String GAKUSYU_SNUM_2_4_3 { get; set; }
    public String GAKUSYU_SNUM_2_4_4 { get; set; }
    public String GAKUSYU_SNUM_2_4_9 { get; set; }
    /// <summary>
    /// Row 5 of SNUM group 2 matches GAKUSYU_2_5, with c = 0 to 3 and then 9.
    /// </summary>
    public String GAKUSYU_SNUM_2_5_0 { get; set; }
    public String GAKUSYU_SNUM_2_5_1 { get; set; }
    public String GAKUSYU_SNUM_2_5_2 { get; set; }
    public String GAKUSYU_SNUM_2_5_3 { get; set; }
    public String GAKUSYU_SNUM_2_5_9 { get; set; }

    /// <summary>
    /// Rows 6 to 9 of SNUM group 2 follow the six-slot pattern.
    /// </summary>
    public String GAKUSYU_SNUM_2_6_0 { get; set; }
    public String GAKUSYU_SNUM_2_6_1 { get; set; }
    public String GAKUSYU_SNUM_2_6_2 { get; set; }
    public String GAKUSYU_SNUM_2_6_3 { get; set; }
    public String GAKUSYU_SNUM_2_6_4 { get; set; }
    public String GAKUSYU_SNUM_2_6_9 { get; set; }
    public String GAKUSYU_SNUM_2_7_0 { get; set; }
    public String GAKUSYU_SNUM_2_7_1 { get; set; }
    public String GAKUSYU_SNUM_2_7_2 { get; set; }
    public String GAKUSYU_SNUM_2_7_3 { get; set; }
    public String GAKUSYU_SNUM_2_7_4 { get; set; }
    public String GAKUSYU_SNUM_2_7_9 { get; set; }
    public String GAKUSYU_SNUM_2_8_0 { get; set; }
    public String GAKUSYU_SNUM_2_8_1 { get; set; }
    public String GAKUSYU_SNUM_2_8_2 { get; set; }
    public String GAKUSYU_SNUM_2_8_3 { get; set; }
    public String GAKUSYU_SNUM_2_8_4 { get; set; }
    public String GAKUSYU_SNUM_2_8_9 { get; set; }
    public String GAKUSYU_SNUM_2_9_0 { get; set; }
    public String GAKUSYU_SNUM_2_9_1 { get; set; }
    public String GAKUSYU_SNUM_2_9_2 { get; set; }
    public String GAKUSYU_SNUM_2_9_3 { get; set; }
    public String GAKUSYU_SNUM_2_9_4 { get; set; }
    public String GAKUSYU_SNUM_2_9_9 { get; set; }

    /// <summary>
    /// SNUM group 3 mirrors GAKUSYU group 3. Its first row again reaches _5 before jumping to _9.
    /// </summary>
    public String GAKUSYU_SNUM_3_1_0 { get; set; }
    public String GAKUSYU_SNUM_3_1_1 { get; set; }
    public String GAKUSYU_SNUM_3_1_2 { get; set; }
    public String GAKUSYU_SNUM_3_1_3 { get; set; }
    public String GAKUSYU_SNUM_3_1_4 { get; set; }
    public String GAKUSYU_SNUM_3_1_5 { get; set; }
    public String GAKUSYU_SNUM_3_1_9 { get; set; }
    public String GAKUSYU_SNUM_3_2_0 { get; set; }
    public String GAKUSYU_SNUM_3_2_1 { get; set; }
    public String GAKUSYU_SNUM_3_2_2 { get; set; }
    public String GAKUSYU_SNUM_3_2_3 { get; set; }
    public String GAKUSYU_SNUM_3_2_4 { get; set; }
    public String GAKUSYU_SNUM_3_2_9 { get; set; }
    public String GAKUSYU_SNUM_3_3_0 { get; set; }
    public String GAKUSYU_SNUM_3_3_1 { get; set; }
    public String GAKUSYU_SNUM_3_3_2 { get; set; }
    public String GAKUSYU_SNUM_3_3_3 { get; set; }
    public String GAKUSYU_SNUM_3_3_4 { get; set; }
    public String GAKUSYU_SNUM_3_3_9 { get; set; }
    public String GAKUSYU_SNUM_3_4_0 { get; set; }
    public String GAKUSYU_SNUM_3_4_1 { get; set; }
    public String GAKUSYU_SNUM_3_4_2 { get; set; }
    public String GAKUSYU_SNUM_3_4_3 { get; set; }
    public String GAKUSYU_SNUM_3_4_4 { get; set; }
    public String GAKUSYU_SNUM_3_4_9 { get; set; }
    /// <summary>
    /// Row 5 of SNUM group 3 has five slots, the same as GAKUSYU_3_5.
    /// </summary>
    public String GAKUSYU_SNUM_3_5_0 { get; set; }
    public String GAKUSYU_SNUM_3_5_1 { get; set; }
    public String GAKUSYU_SNUM_3_5_2 { get; set; }
    public String GAKUSYU_SNUM_3_5_3 { get; set; }
    public String GAKUSYU_SNUM_3_5_9 { get; set; }

    /// <summary>
    /// Rows 6 to 9 of SNUM group 3 take c = 0 to 4 plus 9.
    /// </summary>
    public String GAKUSYU_SNUM_3_6_0 { get; set; }
    public String GAKUSYU_SNUM_3_6_1 { get; set; }
    public String GAKUSYU_SNUM_3_6_2 { get; set; }
    public String GAKUSYU_SNUM_3_6_3 { get; set; }
    public String GAKUSYU_SNUM_3_6_4 { get; set; }
    public String GAKUSYU_SNUM_3_6_9 { get; set; }
    public String GAKUSYU_SNUM_3_7_0 { get; set; }
    public String GAKUSYU_SNUM_3_7_1 { get; set; }
    public String GAKUSYU_SNUM_3_7_2 { get; set; }
    public String GAKUSYU_SNUM_3_7_3 { get; set; }
    public String GAKUSYU_SNUM_3_7_4 { get; set; }
    public String GAKUSYU_SNUM_3_7_9 { get; set; }
    public String GAKUSYU_SNUM_3_8_0 { get; set; }
    public String GAKUSYU_SNUM_3_8_1 { get; set; }
    public String GAKUSYU_SNUM_3_8_2 { get; set; }
    public String GAKUSYU_SNUM_3_8_3 { get; set; }
    public String GAKUSYU_SNUM_3_8_4 { get; set; }
    public String GAKUSYU_SNUM_3_8_9 { get; set; }
    public String GAKUSYU_SNUM_3_9_0 { get; set; }
    public String GAKUSYU_SNUM_3_9_1 { get; set; }
    public String GAKUSYU_SNUM_3_9_2 { get; set; }
    public String GAKUSYU_SNUM_3_9_3 { get; set; }
    public String GAKUSYU_SNUM_3_9_4 { get; set; }
    /// <summary>
    /// GAKUSYU_SNUM_3_9_9 pairs with GAKUSYU_3_9_9 and closes the group 3 counterparts.
    /// </summary>
    public String GAKUSYU_SNUM_3_9_9 { get; set; }

    /// <summary>
    /// SNUM group 9 opens with the seven-slot row 1, c = 0 to 5 and 9, as GAKUSYU_9_1 does.
    /// </summary>
    public String GAKUSYU_SNUM_9_1_0 { get; set; }
    public String GAKUSYU_SNUM_9_1_1 { get; set; }
    public String GAKUSYU_SNUM_9_1_2 { get; set; }
    public String GAKUSYU_SNUM_9_1_3 { get; set; }
    public String GAKUSYU_SNUM_9_1_4 { get; set; }
    public String GAKUSYU_SNUM_9_1_5 { get; set; }
    public String GAKUSYU_SNUM_9_1_9 { get; set; }
    public String GAKUSYU_SNUM_9_2_0 { get; set; }
    public String GAKUSYU_SNUM_9_2_1 { get; set; }
  }
}
