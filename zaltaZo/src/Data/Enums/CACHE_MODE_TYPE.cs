/*
 * Same names and 0 to 2 values as DB_CONTEXT_TYPE, but it is a separate type that needs casts.
 */
namespace zaltaZo.Data.Enums
{
	public enum CACHE_MODE_TYPE
	{
		CONFIG,
		SHUKEI,
		TSUCHIHYO
	}
}
