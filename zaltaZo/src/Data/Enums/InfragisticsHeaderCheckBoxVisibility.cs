/*
 * Always is 0 and so the zero value, while the member named Default is 1.
 */
namespace zaltaZo.Data.Enums
{
	public enum InfragisticsHeaderCheckBoxVisibility
	{
		Always,
		Default,
		Never,
		WhenUsingCheckEditor
	}
}
