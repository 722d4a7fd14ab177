/*
 * Bottom is 0, so default(T) is Bottom, while the member named Default is 2.
 */
namespace zaltaZo.Data.Enums
{
	public enum InfragisticsHeaderCheckBoxAlignment
	{
		Bottom,
		Center,
		Default,
		Left,
		Right,
		Top
	}
}
