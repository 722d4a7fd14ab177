/*
 * Maps YES to 1 and NO to 0, so default(BOOL_YES_NO) is NO.
 */
namespace zaltaZo.Data.Enums
{
	public enum BOOL_YES_NO
	{
		YES = 1,
		NO = 0
	}
}
