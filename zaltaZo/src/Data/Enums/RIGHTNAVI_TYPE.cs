/*
 * TOP is 1, and the members run in listed order to TUUTI at 7.
 */
namespace zaltaZo.Data.Enums
{
	public enum RIGHTNAVI_TYPE
	{
		TOP = 1,
		INPUT,
		OUTPUT,
		BUNSEKI,
		SETTEI,
		HYOKA,
		TUUTI
	}
}
