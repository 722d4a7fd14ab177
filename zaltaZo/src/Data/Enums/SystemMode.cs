/*
 * NewClassOnly is 1, DeleteClassOnly 2 and All 9, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum SystemMode
	{
		NewClassOnly = 1,
		DeleteClassOnly,
		All = 9
	}
}
