/*
 * NONE is 0, so an unset value reads as NONE.
 */
namespace zaltaZo.Data.Enums
{
	public enum CONNECT_ERR
	{
		NONE,
		UNFOUND_DB,
		EXCLUSION_DB,
		UNKNOWN_CAUSE_DB
	}
}
