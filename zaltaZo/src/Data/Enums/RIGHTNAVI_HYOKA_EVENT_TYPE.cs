/*
 * Values run 100 to 108 in order, inside the range RIGHTNAVI_TOP_EVENT_TYPE also starts at.
 */
namespace zaltaZo.Data.Enums
{
	public enum RIGHTNAVI_HYOKA_EVENT_TYPE
	{
		INPUT_TYPE = 100,
		SAVE,
		MARUBATU_INPUT,
		DO_RECALC,
		EXCEL,
		MERGE_KIBIKI,
		MERGE_KESSEKI,
		DISP_GAKKI_ALL,
		COPY_GAKKI_ALL_TO_YOUROKU
	}
}
