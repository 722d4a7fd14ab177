/*
 * Declares part of the partial TuutiSidoData class that holds only public string auto-properties,
 * with no methods, constructors or checks, so it is a flat store of values that other code sets
 * and reads. The members come in name-prefixed families indexed by numeric suffixes: four KODO
 * grids, a KODO_TYPE list, a SOGOSYOKEN set, and SYUKKETU blocks that share a two-number suffix.
 * Every member is a string with no initializer, so on a new instance each one starts as null. Each
 * keeps whatever text is assigned to it, including empty or non-numeric text, so any parsing or
 * range check has to happen in the code that reads it. The compiler merges this declaration with
 * any other partial declarations of TuutiSidoData into one type, so these property names must not
 * clash with members declared in another part.
 */
namespace zaltaZo.Data.Entities
{
	public partial class TuutiSidoData
	{
		/// <summary>
		/// KODO_NUM grid: the first index runs from 3 to 15 and the second index takes 1, 2, 3 and
		/// 9, always in that order, giving 13 × 4 = 52 properties. For example, KODO_NUM_7_2 has
		/// first index 7 and second index 2. Any lookup that builds one of these names from numbers
		/// has to match this format exactly: no zero padding, so the name is 3_1 and not 03_1.
		/// </summary>
		public string KODO_NUM_3_1 { get; set; }
		public string KODO_NUM_3_2 { get; set; }
		public string KODO_NUM_3_3 { get; set; }
		/// <summary>
		/// The _9 slot follows _3 directly in every KODO grid and in SOGOSYOKEN; no member uses 4
		/// through 8 as a second index.
		/// </summary>
		public string KODO_NUM_3_9 { get; set; }
		public string KODO_NUM_4_1 { get; set; }
		public string KODO_NUM_4_2 { get; set; }
		public string KODO_NUM_4_3 { get; set; }
		public string KODO_NUM_4_9 { get; set; }
		public string KODO_NUM_5_1 { get; set; }
		public string KODO_NUM_5_2 { get; set; }
		public string KODO_NUM_5_3 { get; set; }
		public string KODO_NUM_5_9 { get; set; }
		public string KODO_NUM_6_1 { get; set; }
		public string KODO_NUM_6_2 { get; set; }
		public string KODO_NUM_6_3 { get; set; }
		public string KODO_NUM_6_9 { get; set; }
		public string KODO_NUM_7_1 { get; set; }
		public string KODO_NUM_7_2 { get; set; }
		public string KODO_NUM_7_3 { get; set; }
		public string KODO_NUM_7_9 { get; set; }
		public string KODO_NUM_8_1 { get; set; }
		public string KODO_NUM_8_2 { get; set; }
		public string KODO_NUM_8_3 { get; set; }
		public string KODO_NUM_8_9 { get; set; }
		public string KODO_NUM_9_1 { get; set; }
		public string KODO_NUM_9_2 { get; set; }
		public string KODO_NUM_9_3 { get; set; }
		public string KODO_NUM_9_9 { get; set; }
		public string KODO_NUM_10_1 { get; set; }
		public string KODO_NUM_10_2 { get; set; }
		public string KODO_NUM_10_3 { get; set; }
		public string KODO_NUM_10_9 { get; set; }
		public string KODO_NUM_11_1 { get; set; }
		public string KODO_NUM_11_2 { get; set; }
		public string KODO_NUM_11_3 { get; set; }
		public string KODO_NUM_11_9 { get; set; }
		public string KODO_NUM_12_1 { get; set; }
		public string KODO_NUM_12_2 { get; set; }
		public string KODO_NUM_12_3 { get; set; }
		public string KODO_NUM_12_9 { get; set; }
		public string KODO_NUM_13_1 { get; set; }
		public string KODO_NUM_13_2 { get; set; }
		public string KODO_NUM_13_3 { get; set; }
		public string KODO_NUM_13_9 { get; set; }
		public string KODO_NUM_14_1 { get; set; }
		public string KODO_NUM_14_2 { get; set; }
		public string KODO_NUM_14_3 { get; set; }
		public string KODO_NUM_14_9 { get; set; }
		public string KODO_NUM_15_1 { get; set; }
		public string KODO_NUM_15_2 { get; set; }
		public string KODO_NUM_15_3 { get; set; }
		public string KODO_NUM_15_9 { get; set; }
		/// <summary>
		/// KODO_SNUM grid: same second-index set (1, 2, 3, 9) as KODO_NUM, but its first index
		/// starts at 1 and runs to 15, so it holds 15 × 4 = 60 properties.
		/// </summary>
		public string KODO_SNUM_1_1 { get; set; }
		public string KODO_SNUM_1_2 { get; set; }
		public string KODO_SNUM_1_3 { get; set; }
		public string KODO_SNUM_1_9 { get; set; }
		public string KODO_SNUM_2_1 { get; set; }
		public string KODO_SNUM_2_2 { get; set; }
		public string KODO_SNUM_2_3 { get; set; }
		public string KODO_SNUM_2_9 { get; set; }
		public string KODO_SNUM_3_1 { get; set; }
		public string KODO_SNUM_3_2 { get; set; }
		public string KODO_SNUM_3_3 { get; set; }
		public string KODO_SNUM_3_9 { get; set; }
		public string KODO_SNUM_4_1 { get; set; }
		public string KODO_SNUM_4_2 { get; set; }
		public string KODO_SNUM_4_3 { get; set; }
		public string KODO_SNUM_4_9 { get; set; }
		public string KODO_SNUM_5_1 { get; set; }
		public string KODO_SNUM_5_2 { get; set; }
		public string KODO_SNUM_5_3 { get; set; }
		public string KODO_SNUM_5_9 { get; set; }
		public string KODO_SNUM_6_1 { get; set; }
		public string KODO_SNUM_6_2 { get; set; }
		public string KODO_SNUM_6_3 { get; set; }
		public string KODO_SNUM_6_9 { get; set; }
		public string KODO_SNUM_7_1 { get; set; }
		public string KODO_SNUM_7_2 { get; set; }
		public string KODO_SNUM_7_3 { get; set; }
		public string KODO_SNUM_7_9 { get; set; }
		public string KODO_SNUM_8_1 { get; set; }
		public string KODO_SNUM_8_2 { get; set; }
		public string KODO_SNUM_8_3 { get; set; }
		public string KODO_SNUM_8_9 { get; set; }
		public string KODO_SNUM_9_1 { get; set; }
		public string KODO_SNUM_9_2 { get; set; }
		public string KODO_SNUM_9_3 { get; set; }
		public string KODO_SNUM_9_9 { get; set; }
		public string KODO_SNUM_10_1 { get; set; }
		public string KODO_SNUM_10_2 { get; set; }
		public string KODO_SNUM_10_3 { get; set; }
		public string KODO_SNUM_10_9 { get; set; }
		public string KODO_SNUM_11_1 { get; set; }
		public string KODO_SNUM_11_2 { get; set; }
		public string KODO_SNUM_11_3 { get; set; }
		public string KODO_SNUM_11_9 { get; set; }
		public string KODO_SNUM_12_1 { get; set; }
		public string KODO_SNUM_12_2 { get; set; }
		public string KODO_SNUM_12_3 { get; set; }
		public string KODO_SNUM_12_9 { get; set; }
		public string KODO_SNUM_13_1 { get; set; }
		public string KODO_SNUM_13_2 { get; set; }
		public string KODO_SNUM_13_3 { get; set; }
		public string KODO_SNUM_13_9 { get; set; }
		public string KODO_SNUM_14_1 { get; set; }
		public string KODO_SNUM_14_2 { get; set; }
		public string KODO_SNUM_14_3 { get; set; }
		public string KODO_SNUM_14_9 { get; set; }
		public string KODO_SNUM_15_1 { get; set; }
		public string KODO_SNUM_15_2 { get; set; }
		public string KODO_SNUM_15_3 { get; set; }
		public string KODO_SNUM_15_9 { get; set; }
		/// <summary>
		/// KODO_ABC grid: first index 1 to 15 and second index 1, 2, 3, 9, giving 60 properties
		/// with the same shape as KODO_SNUM. Nothing here links a KODO_ABC value to the KODO_SNUM
		/// value with the same indices; they are independent strings.
		/// </summary>
		public string KODO_ABC_1_1 { get; set; }
		public string KODO_ABC_1_2 { get; set; }
		public string KODO_ABC_1_3 { get; set; }
		public string KODO_ABC_1_9 { get; set; }
		public string KODO_ABC_2_1 { get; set; }
		public string KODO_ABC_2_2 { get; set; }
		public string KODO_ABC_2_3 { get; set; }
		public string KODO_ABC_2_9 { get; set; }
		public string KODO_ABC_3_1 { get; set; }
		public string KODO_ABC_3_2 { get; set; }
		public string KODO_ABC_3_3 { get; set; }
		public string KODO_ABC_3_9 { get; set; }
		public string KODO_ABC_4_1 { get; set; }
		public string KODO_ABC_4_2 { get; set; }
		public string KODO_ABC_4_3 { get; set; }
		public string KODO_ABC_4_9 { get; set; }
		public string KODO_ABC_5_1 { get; set; }
		public string KODO_ABC_5_2 { get; set; }
		public string KODO_ABC_5_3 { get; set; }
		public string KODO_ABC_5_9 { get; set; }
		public string KODO_ABC_6_1 { get; set; }
		public string KODO_ABC_6_2 { get; set; }
		public string KODO_ABC_6_3 { get; set; }
		public string KODO_ABC_6_9 { get; set; }
		public string KODO_ABC_7_1 { get; set; }
		public string KODO_ABC_7_2 { get; set; }
		public string KODO_ABC_7_3 { get; set; }
		public string KODO_ABC_7_9 { get; set; }
		public string KODO_ABC_8_1 { get; set; }
		public string KODO_ABC_8_2 { get; set; }
		public string KODO_ABC_8_3 { get; set; }
		public string KODO_ABC_8_9 { get; set; }
		public string KODO_ABC_9_1 { get; set; }
		public string KODO_ABC_9_2 { get; set; }
		public string KODO_ABC_9_3 { get; set; }
		public string KODO_ABC_9_9 { get; set; }
		public string KODO_ABC_10_1 { get; set; }
		public string KODO_ABC_10_2 { get; set; }
		public string KODO_ABC_10_3 { get; set; }
		public string KODO_ABC_10_9 { get; set; }
		public string KODO_ABC_11_1 { get; set; }
		public string KODO_ABC_11_2 { get; set; }
		public string KODO_ABC_11_3 { get; set; }
		public string KODO_ABC_11_9 { get; set; }
		public string KODO_ABC_12_1 { get; set; }
		public string KODO_ABC_12_2 { get; set; }
		public string KODO_ABC_12_3 { get; set; }
		public string KODO_ABC_12_9 { get; set; }
		public string KODO_ABC_13_1 { get; set; }
		public string KODO_ABC_13_2 { get; set; }
		public string KODO_ABC_13_3 { get; set; }
		public string KODO_ABC_13_9 { get; set; }
		public string KODO_ABC_14_1 { get; set; }
		public string KODO_ABC_14_2 { get; set; }
		public string KODO_ABC_14_3 { get; set; }
		public string KODO_ABC_14_9 { get; set; }
		public string KODO_ABC_15_1 { get; set; }
		public string KODO_ABC_15_2 { get; set; }
		public string KODO_ABC_15_3 { get; set; }
		public string KODO_ABC_15_9 { get; set; }
		/// <summary>
		/// KODO_SABC grid: the fourth grid with the 15 × 4 shape (60 properties). Like the grids
		/// above, setting one member never changes any other member.
		/// </summary>
		public string KODO_SABC_1_1 { get; set; }
		public string KODO_SABC_1_2 { get; set; }
		public string KODO_SABC_1_3 { get; set; }
		public string KODO_SABC_1_9 { get; set; }
		public string KODO_SABC_2_1 { get; set; }
		public string KODO_SABC_2_2 { get; set; }
		public string KODO_SABC_2_3 { get; set; }
		public string KODO_SABC_2_9 { get; set; }
		public string KODO_SABC_3_1 { get; set; }
		public string KODO_SABC_3_2 { get; set; }
		public string KODO_SABC_3_3 { get; set; }
		public string KODO_SABC_3_9 { get; set; }
		public string KODO_SABC_4_1 { get; set; }
		public string KODO_SABC_4_2 { get; set; }
		public string KODO_SABC_4_3 { get; set; }
		public string KODO_SABC_4_9 { get; set; }
		public string KODO_SABC_5_1 { get; set; }
		public string KODO_SABC_5_2 { get; set; }
		public string KODO_SABC_5_3 { get; set; }
		public string KODO_SABC_5_9 { get; set; }
		public string KODO_SABC_6_1 { get; set; }
		public string KODO_SABC_6_2 { get; set; }
		public string KODO_SABC_6_3 { get; set; }
		public string KODO_SABC_6_9 { get; set; }
		public string KODO_SABC_7_1 { get; set; }
		public string KODO_SABC_7_2 { get; set; }
		public string KODO_SABC_7_3 { get; set; }
		public string KODO_SABC_7_9 { get; set; }
		public string KODO_SABC_8_1 { get; set; }
		public string KODO_SABC_8_2 { get; set; }
		public string KODO_SABC_8_3 { get; set; }
		public string KODO_SABC_8_9 { get; set; }
		public string KODO_SABC_9_1 { get; set; }
		public string KODO_SABC_9_2 { get; set; }
		public string KODO_SABC_9_3 { get; set; }
		public string KODO_SABC_9_9 { get; set; }
		public string KODO_SABC_10_1 { get; set; }
		public string KODO_SABC_10_2 { get; set; }
		public string KODO_SABC_10_3 { get; set; }
		public string KODO_SABC_10_9 { get; set; }
		public string KODO_SABC_11_1 { get; set; }
		public string KODO_SABC_11_2 { get; set; }
		public string KODO_SABC_11_3 { get; set; }
		public string KODO_SABC_11_9 { get; set; }
		public string KODO_SABC_12_1 { get; set; }
		public string KODO_SABC_12_2 { get; set; }
		public string KODO_SABC_12_3 { get; set; }
		public string KODO_SABC_12_9 { get; set; }
		public string KODO_SABC_13_1 { get; set; }
		public string KODO_SABC_13_2 { get; set; }
		public string KODO_SABC_13_3 { get; set; }
		public string KODO_SABC_13_9 { get; set; }
		public string KODO_SABC_14_1 { get; set; }
		public string KODO_SABC_14_2 { get; set; }
		public string KODO_SABC_14_3 { get; set; }
		public string KODO_SABC_14_9 { get; set; }
		public string KODO_SABC_15_1 { get; set; }
		public string KODO_SABC_15_2 { get; set; }
		public string KODO_SABC_15_3 { get; set; }
		public string KODO_SABC_15_9 { get; set; }
		/// <summary>
		/// KODO_TYPE is a one-index list from 1 to 10. It has no second index, unlike the grids
		/// above, so it holds ten properties.
		/// </summary>
		public string KODO_TYPE_1 { get; set; }
		public string KODO_TYPE_2 { get; set; }
		public string KODO_TYPE_3 { get; set; }
		public string KODO_TYPE_4 { get; set; }
		public string KODO_TYPE_5 { get; set; }
		public string KODO_TYPE_6 { get; set; }
		public string KODO_TYPE_7 { get; set; }
		public string KODO_TYPE_8 { get; set; }
		public string KODO_TYPE_9 { get; set; }
		public string KODO_TYPE_10 { get; set; }
		/// <summary>
		/// SOGOSYOKEN uses the same suffix set as the second index of the KODO grids (1, 2, 3, 9),
		/// giving four properties.
		/// </summary>
		public string SOGOSYOKEN_1 { get; set; }
		public string SOGOSYOKEN_2 { get; set; }
		public string SOGOSYOKEN_3 { get; set; }
		public string SOGOSYOKEN_9 { get; set; }
		/// <summary>
		/// SYUKKETU members come in blocks that share one i_j suffix. Within each full block the
		/// eleven names appear in this order: JYUGYO, TEISI_KIBIKI, TEISI, KIBIKI, YO_SYUSSEKI,
		/// KESSEKI, KESSEKI_KEGA, KESSEKI_BYOKI, SYUSSEKI, TIKOKU, SOTAI. All are strings, so no
		/// arithmetic relation between members of a block is enforced here; writing one never
		/// updates another.
		/// </summary>
		public string SYUKKETU_JYUGYO_1_1 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_1_1 { get; set; }
		public string SYUKKETU_TEISI_1_1 { get; set; }
		public string SYUKKETU_KIBIKI_1_1 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_1_1 { get; set; }
		public string SYUKKETU_KESSEKI_1_1 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_1_1 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_1_1 { get; set; }
		public string SYUKKETU_SYUSSEKI_1_1 { get; set; }
		public string SYUKKETU_TIKOKU_1_1 { get; set; }
		public string SYUKKETU_SOTAI_1_1 { get; set; }
		/// <summary>
		/// Block 1_2 repeats the same eleven names in the same order. For first index 1 the second
		/// index runs from 1 to 12, so there are 12 blocks × 11 = 132 properties for that index.
		/// </summary>
		public string SYUKKETU_JYUGYO_1_2 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_1_2 { get; set; }
		public string SYUKKETU_TEISI_1_2 { get; set; }
		public string SYUKKETU_KIBIKI_1_2 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_1_2 { get; set; }
		public string SYUKKETU_KESSEKI_1_2 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_1_2 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_1_2 { get; set; }
		public string SYUKKETU_SYUSSEKI_1_2 { get; set; }
		public string SYUKKETU_TIKOKU_1_2 { get; set; }
		public string SYUKKETU_SOTAI_1_2 { get; set; }
		public string SYUKKETU_JYUGYO_1_3 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_1_3 { get; set; }
		public string SYUKKETU_TEISI_1_3 { get; set; }
		public string SYUKKETU_KIBIKI_1_3 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_1_3 { get; set; }
		public string SYUKKETU_KESSEKI_1_3 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_1_3 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_1_3 { get; set; }
		public string SYUKKETU_SYUSSEKI_1_3 { get; set; }
		public string SYUKKETU_TIKOKU_1_3 { get; set; }
		public string SYUKKETU_SOTAI_1_3 { get; set; }
		public string SYUKKETU_JYUGYO_1_4 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_1_4 { get; set; }
		public string SYUKKETU_TEISI_1_4 { get; set; }
		public string SYUKKETU_KIBIKI_1_4 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_1_4 { get; set; }
		public string SYUKKETU_KESSEKI_1_4 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_1_4 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_1_4 { get; set; }
		public string SYUKKETU_SYUSSEKI_1_4 { get; set; }
		public string SYUKKETU_TIKOKU_1_4 { get; set; }
		public string SYUKKETU_SOTAI_1_4 { get; set; }
		public string SYUKKETU_JYUGYO_1_5 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_1_5 { get; set; }
		public string SYUKKETU_TEISI_1_5 { get; set; }
		public string SYUKKETU_KIBIKI_1_5 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_1_5 { get; set; }
		public string SYUKKETU_KESSEKI_1_5 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_1_5 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_1_5 { get; set; }
		public string SYUKKETU_SYUSSEKI_1_5 { get; set; }
		public string SYUKKETU_TIKOKU_1_5 { get; set; }
		public string SYUKKETU_SOTAI_1_5 { get; set; }
		public string SYUKKETU_JYUGYO_1_6 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_1_6 { get; set; }
		public string SYUKKETU_TEISI_1_6 { get; set; }
		public string SYUKKETU_KIBIKI_1_6 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_1_6 { get; set; }
		public string SYUKKETU_KESSEKI_1_6 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_1_6 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_1_6 { get; set; }
		public string SYUKKETU_SYUSSEKI_1_6 { get; set; }
		public string SYUKKETU_TIKOKU_1_6 { get; set; }
		public string SYUKKETU_SOTAI_1_6 { get; set; }
		public string SYUKKETU_JYUGYO_1_7 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_1_7 { get; set; }
		public string SYUKKETU_TEISI_1_7 { get; set; }
		public string SYUKKETU_KIBIKI_1_7 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_1_7 { get; set; }
		public string SYUKKETU_KESSEKI_1_7 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_1_7 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_1_7 { get; set; }
		public string SYUKKETU_SYUSSEKI_1_7 { get; set; }
		public string SYUKKETU_TIKOKU_1_7 { get; set; }
		public string SYUKKETU_SOTAI_1_7 { get; set; }
		public string SYUKKETU_JYUGYO_1_8 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_1_8 { get; set; }
		public string SYUKKETU_TEISI_1_8 { get; set; }
		public string SYUKKETU_KIBIKI_1_8 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_1_8 { get; set; }
		public string SYUKKETU_KESSEKI_1_8 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_1_8 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_1_8 { get; set; }
		public string SYUKKETU_SYUSSEKI_1_8 { get; set; }
		public string SYUKKETU_TIKOKU_1_8 { get; set; }
		public string SYUKKETU_SOTAI_1_8 { get; set; }
		/// <summary>
		/// Unlike the KODO grids, the SYUKKETU second index is consecutive, so _9 here is simply
		/// the ninth block, between 1_8 and 1_10.
		/// </summary>
		public string SYUKKETU_JYUGYO_1_9 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_1_9 { get; set; }
		public string SYUKKETU_TEISI_1_9 { get; set; }
		public string SYUKKETU_KIBIKI_1_9 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_1_9 { get; set; }
		public string SYUKKETU_KESSEKI_1_9 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_1_9 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_1_9 { get; set; }
		public string SYUKKETU_SYUSSEKI_1_9 { get; set; }
		public string SYUKKETU_TIKOKU_1_9 { get; set; }
		public string SYUKKETU_SOTAI_1_9 { get; set; }
		/// <summary>
		/// Declaration order puts 1_10 after 1_9. An ordinal string sort of the property names
		/// would instead place SYUKKETU_JYUGYO_1_10 before SYUKKETU_JYUGYO_1_2, so code that orders
		/// members by name cannot rely on that order matching the numbers.
		/// </summary>
		public string SYUKKETU_JYUGYO_1_10 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_1_10 { get; set; }
		public string SYUKKETU_TEISI_1_10 { get; set; }
		public string SYUKKETU_KIBIKI_1_10 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_1_10 { get; set; }
		public string SYUKKETU_KESSEKI_1_10 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_1_10 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_1_10 { get; set; }
		public string SYUKKETU_SYUSSEKI_1_10 { get; set; }
		public string SYUKKETU_TIKOKU_1_10 { get; set; }
		public string SYUKKETU_SOTAI_1_10 { get; set; }
		public string SYUKKETU_JYUGYO_1_11 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_1_11 { get; set; }
		public string SYUKKETU_TEISI_1_11 { get; set; }
		public string SYUKKETU_KIBIKI_1_11 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_1_11 { get; set; }
		public string SYUKKETU_KESSEKI_1_11 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_1_11 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_1_11 { get; set; }
		public string SYUKKETU_SYUSSEKI_1_11 { get; set; }
		public string SYUKKETU_TIKOKU_1_11 { get; set; }
		public string SYUKKETU_SOTAI_1_11 { get; set; }
		public string SYUKKETU_JYUGYO_1_12 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_1_12 { get; set; }
		public string SYUKKETU_TEISI_1_12 { get; set; }
		public string SYUKKETU_KIBIKI_1_12 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_1_12 { get; set; }
		public string SYUKKETU_KESSEKI_1_12 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_1_12 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_1_12 { get; set; }
		public string SYUKKETU_SYUSSEKI_1_12 { get; set; }
		public string SYUKKETU_TIKOKU_1_12 { get; set; }
		public string SYUKKETU_SOTAI_1_12 { get; set; }
		/// <summary>
		/// First index 2 restarts the second index at 1 and uses the same eleven-name order as the
		/// blocks for first index 1, so the suffix 2_1 pairs with 1_1 in position.
		/// </summary>
		public string SYUKKETU_JYUGYO_2_1 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_2_1 { get; set; }
		public string SYUKKETU_TEISI_2_1 { get; set; }
		public string SYUKKETU_KIBIKI_2_1 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_2_1 { get; set; }
		public string SYUKKETU_KESSEKI_2_1 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_2_1 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_2_1 { get; set; }
		public string SYUKKETU_SYUSSEKI_2_1 { get; set; }
		public string SYUKKETU_TIKOKU_2_1 { get; set; }
		public string SYUKKETU_SOTAI_2_1 { get; set; }
		public string SYUKKETU_JYUGYO_2_2 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_2_2 { get; set; }
		public string SYUKKETU_TEISI_2_2 { get; set; }
		public string SYUKKETU_KIBIKI_2_2 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_2_2 { get; set; }
		public string SYUKKETU_KESSEKI_2_2 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_2_2 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_2_2 { get; set; }
		public string SYUKKETU_SYUSSEKI_2_2 { get; set; }
		public string SYUKKETU_TIKOKU_2_2 { get; set; }
		public string SYUKKETU_SOTAI_2_2 { get; set; }
		public string SYUKKETU_JYUGYO_2_3 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_2_3 { get; set; }
		public string SYUKKETU_TEISI_2_3 { get; set; }
		public string SYUKKETU_KIBIKI_2_3 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_2_3 { get; set; }
		public string SYUKKETU_KESSEKI_2_3 { get; set; }
		public string SYUKKETU_KESSEKI_KEGA_2_3 { get; set; }
		public string SYUKKETU_KESSEKI_BYOKI_2_3 { get; set; }
		public string SYUKKETU_SYUSSEKI_2_3 { get; set; }
		public string SYUKKETU_TIKOKU_2_3 { get; set; }
		public string SYUKKETU_SOTAI_2_3 { get; set; }
		/// <summary>
		/// Block 2_4 declares its members in the same leading order as the earlier blocks, starting
		/// with JYUGYO. Like every member in this declaration, each is a plain auto-property that
		/// is null until it is assigned.
		/// </summary>
		public string SYUKKETU_JYUGYO_2_4 { get; set; }
		public string SYUKKETU_TEISI_KIBIKI_2_4 { get; set; }
		public string SYUKKETU_TEISI_2_4 { get; set; }
		public string SYUKKETU_KIBIKI_2_4 { get; set; }
		public string SYUKKETU_YO_SYUSSEKI_2_4 { get; set; }
		public string SYUKKETU_KESSEKI_2_4 { get; set; }
	}
}
