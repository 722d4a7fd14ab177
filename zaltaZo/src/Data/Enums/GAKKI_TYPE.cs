/*
 * GAKKI_1 to GAKKI_5 are 1 to 5, and NENKAN is 9, leaving 6 to 8 unnamed.
 */
namespace zaltaZo.Data.Enums
{
	public enum GAKKI_TYPE
	{
		GAKKI_1 = 1,
		GAKKI_2,
		GAKKI_3,
		GAKKI_4,
		GAKKI_5,
		NENKAN = 9
	}
}
