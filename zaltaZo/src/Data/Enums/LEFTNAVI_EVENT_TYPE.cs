/*
 * GAKUNEN_CHANGE is 1, and the members run in listed order up to KOBETU_PRINT_CLASS_CHANGE at 10.
 */
namespace zaltaZo.Data.Enums
{
	public enum LEFTNAVI_EVENT_TYPE
	{
		GAKUNEN_CHANGE = 1,
		CLASS_CHANGE,
		GAKKI_CHANGE,
		KYOKA_CHANGE,
		TANGEN_CHANGE,
		JIDO_CHANGE,
		CHKJIDO_CHANGE,
		GT_TEST_TYPE_CHANGE,
		MONTH_CHANGE,
		KOBETU_PRINT_CLASS_CHANGE
	}
}
