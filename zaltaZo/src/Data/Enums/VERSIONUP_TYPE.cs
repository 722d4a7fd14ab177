/*
 * UPDATER is 1 and INSTALLER is 2, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum VERSIONUP_TYPE
	{
		UPDATER = 1,
		INSTALLER
	}
}
