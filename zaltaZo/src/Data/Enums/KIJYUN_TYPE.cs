/*
 * DEFAULT is 1 and SPORTS_TEST is 3, so both 0 and 2 are unnamed.
 */
namespace zaltaZo.Data.Enums
{
	public enum KIJYUN_TYPE
	{
		DEFAULT = 1,
		SPORTS_TEST = 3
	}
}
