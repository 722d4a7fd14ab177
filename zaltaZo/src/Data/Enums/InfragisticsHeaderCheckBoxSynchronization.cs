/*
 * Band is 0 and so the zero value, while the member named Default is 1.
 */
namespace zaltaZo.Data.Enums
{
	public enum InfragisticsHeaderCheckBoxSynchronization
	{
		Band,
		Default,
		None,
		RowsCollection
	}
}
