/*
 * ALL is 0 and so the default, though it is listed last.
 */
namespace zaltaZo.Data.Enums
{
	public enum DISP_KYOKA
	{
		HYOJYUN = 1,
		OTHER,
		ALL = 0
	}
}
