/*
 * Values run 1 to 3 in listed order, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum EXCELOUTEPUT_TYPE
	{
		DEFAULT = 1,
		HANTEI_LEFT,
		HANTEI_RIGHT
	}
}
