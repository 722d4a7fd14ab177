/*
 * GAKKI is 1 and GAKKI_ALL is 2, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum TUUTI_SHOSHIKI_FORMAT_TYPE
	{
		GAKKI = 1,
		GAKKI_ALL
	}
}
