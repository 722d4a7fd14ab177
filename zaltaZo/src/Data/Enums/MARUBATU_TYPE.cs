/*
 * Values run 1 to 8 in listed order, with SANKAKU_ALL last at 8.
 */
namespace zaltaZo.Data.Enums
{
	public enum MARUBATU_TYPE
	{
		MARU = 1,
		BATU,
		SANKAKU,
		MARU_ALL,
		BATU_ALL,
		SELECTED_BLANK_FILL,
		ALL_BLANK_FILL,
		SANKAKU_ALL
	}
}
