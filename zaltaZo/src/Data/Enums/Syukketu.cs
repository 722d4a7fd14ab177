/*
 * Attendance is 0 and so the default, and Absence is 1.
 */
namespace zaltaZo.Data.Enums
{
	public enum Syukketu
	{
		Attendance,
		Absence
	}
}
