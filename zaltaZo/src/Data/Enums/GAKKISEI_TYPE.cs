/*
 * GAKKI_TYPE_3 is 3 and GAKKI_TYPE_2 is 2, listed out of order, and 1 is unnamed.
 */
namespace zaltaZo.Data.Enums
{
	public enum GAKKISEI_TYPE
	{
		NO_SETTING = 0,
		GAKKI_TYPE_3 = 3,
		GAKKI_TYPE_2 = 2
	}
}
