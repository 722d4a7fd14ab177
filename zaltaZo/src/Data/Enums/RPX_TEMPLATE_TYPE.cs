/*
 * TUUTI_RPX is 1, YOROKU_RPX 2 and HOJOBO_RPX 3, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum RPX_TEMPLATE_TYPE
	{
		TUUTI_RPX = 1,
		YOROKU_RPX,
		HOJOBO_RPX
	}
}
