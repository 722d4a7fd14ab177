/*
 * Values run 1 to 6 from ALPHA_ABC to MARU_ONLY, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum TUUTI_SYOSHIKI_KANTEN_DISP_TYPE
	{
		ALPHA_ABC = 1,
		NUM_321,
		DOUBLE_MARU_SANKAKU,
		MARU_BLANK_SANKAKU,
		MARU,
		MARU_ONLY
	}
}
