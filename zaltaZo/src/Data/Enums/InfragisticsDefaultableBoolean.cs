/*
 * Default is 0, True is 1 and False is 2, so False is not zero.
 */
namespace zaltaZo.Data.Enums
{
	public enum InfragisticsDefaultableBoolean
	{
		Default,
		True,
		False
	}
}
