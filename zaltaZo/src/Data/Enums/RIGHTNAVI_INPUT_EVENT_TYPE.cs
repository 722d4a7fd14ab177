/*
 * Values run 200 to 222 in order, and SAVE through SELECT_JIKANWARI equal RIGHTNAVI_EVENT_TYPE's
 * values plus 199, but PRINT and EXCEL are 201 higher.
 */
namespace zaltaZo.Data.Enums
{
	public enum RIGHTNAVI_INPUT_EVENT_TYPE
	{
		SAVE = 200,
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
		SOFT_KEYBORD,
		SETTEI_KANITAI,
		PRINT,
		EXCEL,
		NUMBER_INPUT,
		CHOKUSETU,
		HAKKEN,
		TOKUBETU,
		TOKUSYUU1,
		TOKUSYUU2
	}
}
