/*
 * INPUT_TYPE is 0 and SAVE is 1, and the DISP members then run 2 to 4.
 */
namespace zaltaZo.Data.Enums
{
	public enum RIGHTNAVI_BUNSEKI_EVENT_TYPE
	{
		INPUT_TYPE,
		SAVE = 1,
		DISP_KYOUKAN1_KANA,
		DISP_KYOUKAN2_KANA,
		DISP_KYOUKAN3_KANA
	}
}
