/*
 * GAKKI_ALL is 1 and YOUROKU_ONLY is 2, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum DISP_GAKKI_ALL
	{
		GAKKI_ALL = 1,
		YOUROKU_ONLY
	}
}
