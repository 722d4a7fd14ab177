/*
 * OUTPUT_TYPE 1001 and DISP_SUM_TYPE 1002 overlap RIGHTNAVI_GT_BUNSEKI_EVENT_TYPE's values.
 */
namespace zaltaZo.Data.Enums
{
	public enum RIGHTNAVI_GT_OUTPUT_EVENT_TYPE
	{
		OUTPUT_TYPE = 1001,
		DISP_SUM_TYPE
	}
}
