/*
 * DEFAULT to GT run 1 to 7, 8 is skipped, ALL is 9, and the rest run 10 to 13.
 */
namespace zaltaZo.Data.Enums
{
	public enum KYOKA_USE_TYPE
	{
		DEFAULT = 1,
		MAIN_SUBJECT,
		OTHER_SUBJECT,
		PRETEST,
		TASSEI,
		TUUTI,
		GT,
		ALL = 9,
		ALL_SUBJECT,
		TANGEN_HYOKA,
		mendanbikou,
		syugyouHantei
	}
}
