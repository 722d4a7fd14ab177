/*
 * TOKUTEN, ALPHABET, TOTATUDO and OTHER are 1 to 4, and zero is unnamed.
 */
namespace zaltaZo.Data.Enums
{
	public enum DISP_MODE
	{
		TOKUTEN = 1,
		ALPHABET,
		TOTATUDO,
		OTHER
	}
}
