/*
 * CLASS is 1 and GAKUNEN is 2, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum DISP_SUM_TYPE
	{
		CLASS = 1,
		GAKUNEN
	}
}
