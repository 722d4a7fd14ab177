/*
 * Implicit values are CONFIG 0, SHUKEI 1 and TSUCHIHYO 2, so CONFIG is the default.
 */
namespace zaltaZo.Data.Enums
{
	public enum DB_CONTEXT_TYPE
	{
		CONFIG,
		SHUKEI,
		TSUCHIHYO
	}
}
