/*
 * INPUT_TYPE is 0 and SAVE is 1, and the members then run up to YOUROKU at 9.
 */
namespace zaltaZo.Data.Enums
{
	public enum RIGHTNAVI_SIEN_EVENT_TYPE
	{
		INPUT_TYPE,
		SAVE = 1,
		BUNSEKI,
		DISP,
		GRAPH,
		HYOTEI,
		KANITAI,
		NAKAMA,
		SANKO,
		YOUROKU
	}
}
