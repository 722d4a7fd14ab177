/*
 * Values run 1 to 5 in listed order, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum RIGHTNAVI_TUUTI_EVENT_TYPE
	{
		EDIT_DESIGN = 1,
		FILE_COPY,
		FILE_EXPORT,
		FILE_IMPORT,
		TO_HELP
	}
}
