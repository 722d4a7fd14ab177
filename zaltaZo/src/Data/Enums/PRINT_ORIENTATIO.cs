/*
 * PORTRAIT is 1 and LANDSCAPE is 2, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum PRINT_ORIENTATIO
	{
		PORTRAIT = 1,
		LANDSCAPE
	}
}
