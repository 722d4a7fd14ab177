/*
 * Top is 0 and the default, and RightNavi, listed last, is 6.
 */
namespace zaltaZo.Data.Enums
{
	public enum NaviType
	{
		Top,
		LeftGakunen,
		LeftClass,
		LeftGakki,
		LeftJido,
		LeftTangen,
		RightNavi
	}
}
