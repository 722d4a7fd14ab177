/*
 * NUMERIC_123 is 1 and ALPHABET_ABC is 2, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum DISP_KIGO_TYPE
	{
		NUMERIC_123 = 1,
		ALPHABET_ABC
	}
}
