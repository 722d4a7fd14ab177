/*
 * Default is 0, Left 1, Center 2 and Right 3, in listed order.
 */
namespace zaltaZo.Data.Enums
{
	public enum InfragisticsHAlign
	{
		Default,
		Left,
		Center,
		Right
	}
}
