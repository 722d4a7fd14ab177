/*
 * Values run 100 to 111 in order, overlapping RIGHTNAVI_HYOKA_EVENT_TYPE's 100 to 108.
 */
namespace zaltaZo.Data.Enums
{
	public enum RIGHTNAVI_TOP_EVENT_TYPE
	{
		SELECT_MONTH = 100,
		SELECT_TODAY,
		SELECT_KYOKA,
		SELECT_CLEAR,
		SELECT_JIKANWARI,
		SOFT_KEYBORD,
		SETTEI_KANITAI,
		HITOKOTO_MEMO,
		DISP,
		GRAPH,
		HYOKA,
		HYOTEI
	}
}
