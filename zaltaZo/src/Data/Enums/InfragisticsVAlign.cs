/*
 * Default is 0, Top 1, Middle 2 and Bottom 3, in listed order.
 */
namespace zaltaZo.Data.Enums
{
	public enum InfragisticsVAlign
	{
		Default,
		Top,
		Middle,
		Bottom
	}
}
