/*
 * NORMAL is 1, PRETEST 2 and TASSEI 3, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum TEST_OTHER_TYPE
	{
		NORMAL = 1,
		PRETEST,
		TASSEI
	}
}
