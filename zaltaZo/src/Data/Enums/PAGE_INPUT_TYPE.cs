/*
 * ITIRAN to SHIDOU_YOUROKU are 1 to 3, and NO_USE is 9.
 */
namespace zaltaZo.Data.Enums
{
	public enum PAGE_INPUT_TYPE
	{
		ITIRAN = 1,
		JIDO,
		SHIDOU_YOUROKU,
		NO_USE = 9
	}
}
