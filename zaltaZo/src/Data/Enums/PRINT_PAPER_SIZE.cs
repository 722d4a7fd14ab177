/*
 * A3SIZE is 1, A4SIZE 2 and B4SIZE 3, unlike TUUTI_SHOSHIKI_PAPER_SIZE, where A4SIZE is 1.
 */
namespace zaltaZo.Data.Enums
{
	public enum PRINT_PAPER_SIZE
	{
		A3SIZE = 1,
		A4SIZE,
		B4SIZE
	}
}
