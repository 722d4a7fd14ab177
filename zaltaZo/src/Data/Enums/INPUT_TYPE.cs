/*
 * Values run 1 to 4 in listed order, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum INPUT_TYPE
	{
		SHUKEI = 1,
		TANGEN,
		MARUBATU_ITIRAN,
		MARUBATU_JIDO
	}
}
