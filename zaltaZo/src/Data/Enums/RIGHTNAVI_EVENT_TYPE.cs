/*
 * Fifteen members run in listed order from SAVE at 1 to EXCEL at 15, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum RIGHTNAVI_EVENT_TYPE
	{
		SAVE = 1,
		INPUT_TYPE,
		OUTPUT_TYPE,
		CURSOR_MOVE,
		KANTEN_ORDER,
		GENGO_TYPE,
		DISP_TEST_HYOKA,
		MARUBATU_INPUT,
		SELECT_MONTH,
		SELECT_TODAY,
		SELECT_KYOKA,
		SELECT_CLEAR,
		SELECT_JIKANWARI,
		PRINT,
		EXCEL
	}
}
