/*
 * Only 1 and 9 are named, so a zero-initialised value matches no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum BOTTOMNAVI_EVENT_TYPE
	{
		SAVE = 1,
		CANCEL = 9
	}
}
