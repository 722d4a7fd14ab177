/*
 * GAKUNEN, CLASS and TEACHER are 1 to 3 in order, and DEFAULT is set apart at 99.
 */
namespace zaltaZo.Data.Enums
{
	public enum CONFIG_INFO_TYPE
	{
		GAKUNEN = 1,
		CLASS,
		TEACHER,
		DEFAULT = 99
	}
}
