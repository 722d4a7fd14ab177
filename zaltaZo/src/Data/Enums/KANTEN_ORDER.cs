/*
 * TEST_ORDER is 1 and YOUROKU_ORDER is 2, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum KANTEN_ORDER
	{
		TEST_ORDER = 1,
		YOUROKU_ORDER = 2
	}
}
