/*
 * ALL is 0 and the default, SELECT is 1 and FROM_TO is 2.
 */
namespace zaltaZo.Data.Enums
{
	public enum PRINT_SELECT_TYPE
	{
		ALL,
		SELECT,
		FROM_TO
	}
}
