/*
 * HIDDEN is 0 and so the default, and DISPLAY is 1.
 */
namespace zaltaZo.Data.Enums
{
	public enum DISP_HYOTEI_TYPE
	{
		HIDDEN,
		DISPLAY
	}
}
