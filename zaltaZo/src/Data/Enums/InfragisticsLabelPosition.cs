/*
 * Default is 0, and None through LabelOnly run 1 to 6.
 */
namespace zaltaZo.Data.Enums
{
	public enum InfragisticsLabelPosition
	{
		Default,
		None,
		Left,
		Top,
		Right,
		Bottom,
		LabelOnly
	}
}
