/*
 * A4SIZE is 1, A3SIZE 2, B5SIZE 3 and B4SIZE 4, a different numbering from PRINT_PAPER_SIZE.
 */
namespace zaltaZo.Data.Enums
{
	public enum TUUTI_SHOSHIKI_PAPER_SIZE
	{
		A4SIZE = 1,
		A3SIZE,
		B5SIZE,
		B4SIZE
	}
}
