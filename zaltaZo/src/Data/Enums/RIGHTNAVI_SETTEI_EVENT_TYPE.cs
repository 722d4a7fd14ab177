/*
 * INPUT_TYPE 0 through COPY_CURRENT_KYOKA 8 are set explicitly, and LEFTNAVI_CHANGED follows
 * implicitly at 9.
 */
namespace zaltaZo.Data.Enums
{
	public enum RIGHTNAVI_SETTEI_EVENT_TYPE
	{
		INPUT_TYPE = 0,
		SAVE = 1,
		GRID_MOVE_UP = 2,
		GRID_MOVE_DOWN = 3,
		DEL = 4,
		INIT = 5,
		COPY_ALL = 6,
		COPY_KANTEN = 7,
		COPY_CURRENT_KYOKA = 8,
		LEFTNAVI_CHANGED
	}
}
