/*
 * ALL is 1 and RANGE is 2, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum PRINT_RANGE
	{
		ALL = 1,
		RANGE
	}
}
