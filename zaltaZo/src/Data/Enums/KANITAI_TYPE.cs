/*
 * A is 3, B is 2 and C is 1, so A compares greatest numerically.
 */
namespace zaltaZo.Data.Enums
{
	public enum KANITAI_TYPE
	{
		A = 3,
		B = 2,
		C = 1
	}
}
