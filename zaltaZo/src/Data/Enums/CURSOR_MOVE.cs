/*
 * Values run 1 to 6 in listed order, and 0 names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum CURSOR_MOVE
	{
		RIGHT = 1,
		DOWN,
		KOJIN,
		KANTEN,
		FRONT_TO_BACK,
		FRONT_TO_BACK_REVERSE
	}
}
