/*
 * Values start at 1001 with DISP_HEIKINTEN, then DISP_HANTEI is 1002 and BUNSEKI_TYPE is 1003.
 */
namespace zaltaZo.Data.Enums
{
	public enum RIGHTNAVI_GT_BUNSEKI_EVENT_TYPE
	{
		DISP_HEIKINTEN = 1001,
		DISP_HANTEI,
		BUNSEKI_TYPE
	}
}
