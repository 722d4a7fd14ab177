/*
 * GAKKI is 1 and MONTH is 2, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum TUUTI_SHOSHIKI_SYUKKETU_DISP_TYPE
	{
		GAKKI = 1,
		MONTH
	}
}
