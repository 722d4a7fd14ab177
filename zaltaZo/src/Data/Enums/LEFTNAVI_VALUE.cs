/*
 * CLASS is 1 and GAKUNEN is 2, the reverse of LEFTNAVI_TYPE, so casts between the two swap these.
 */
namespace zaltaZo.Data.Enums
{
	public enum LEFTNAVI_VALUE
	{
		CLASS = 1,
		GAKUNEN,
		GAKKI,
		KYOKA,
		JIDO,
		TANGEN,
		JINKYO,
		TUUTI_KYOKA,
		GT_TEST_TYPE,
		MONTH,
		KYOKA_KOBETUPRINT
	}
}
