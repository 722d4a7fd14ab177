/*
 * LOACAL is 1 and INTERNET is 2, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum DOWNLOAD_TYPE
	{
		LOACAL = 1,
		INTERNET
	}
}
