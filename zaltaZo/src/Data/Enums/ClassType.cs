/*
 * SpecialTeacher is 0 and therefore the default, and ClassTeacher is 1.
 */
namespace zaltaZo.Data.Enums
{
	public enum ClassType
	{
		SpecialTeacher,
		ClassTeacher
	}
}
