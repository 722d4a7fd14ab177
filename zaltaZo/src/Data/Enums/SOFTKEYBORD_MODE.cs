/*
 * Values run 1 to 8 in listed order, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum SOFTKEYBORD_MODE
	{
		NORMAL = 1,
		ALPHABET,
		MARUBATU,
		SCORE,
		SCORE_TANGEN,
		MARUBATU_TANGEN,
		SYUSSEKI,
		SYUSSEKIBO
	}
}
