/*
 * Null is 0 and the default, and Vertical, listed last, is 6.
 */
namespace zaltaZo.Data.Enums
{
	public enum InfragisticsTextOrientationInfo
	{
		Null,
		Horizontal,
		Horizontal45Degrees,
		Horizontal90Degrees,
		HorizontalNegative45Degrees,
		HorizontalNegative90Degrees,
		Vertical
	}
}
