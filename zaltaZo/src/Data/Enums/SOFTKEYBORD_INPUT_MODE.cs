/*
 * INIT is 0 and NONE is 1, so the default is INIT, not NONE.
 */
namespace zaltaZo.Data.Enums
{
	public enum SOFTKEYBORD_INPUT_MODE
	{
		INIT,
		NONE = 1,
		CALCULATOR,
		SIMPLE_INPUT
	}
}
