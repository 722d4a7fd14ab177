/*
 * ONE to FOUR are 1 to 4, and each _ALL member is 4 higher.
 */
namespace zaltaZo.Data.Enums
{
	public enum NUMBER_TYPE
	{
		ONE = 1,
		TWO,
		THREE,
		FOUR,
		ONE_ALL,
		TWO_ALL,
		THREE_ALL,
		FOUR_ALL
	}
}
