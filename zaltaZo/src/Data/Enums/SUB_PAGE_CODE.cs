/*
 * Apart from NO_USE at 0, value divided by 100 is shared within each name prefix, e.g. INPUT_
 * members 201 to 205 give 2 and HYOKA_ members 502 to 510 give 5.
 */
namespace zaltaZo.Data.Enums
{
	public enum SUB_PAGE_CODE
	{
		NO_USE = 0,
		TOP_YOTEI = 104,
		INPUT_TENSU = 201,
		INPUT_MARUBATU,
		INPUT_KANITAI,
		INPUT_TASSEI,
		INPUT_PRETEST,
		OUTPUT_TOKUTEN_BUNPU = 304,
		BUNSEKI_SINDAN = 401,
		HYOKA_GAKUSYU = 502,
		HYOKA_DOUTOKU,
		HYOKA_GAIKOKUGO,
		HYOKA_SOGO_GAKUSYU,
		HYOKA_TOKUBETU,
		HYOKA_KODO,
		HYOKA_SOGO_SYOKEN,
		HYOKA_SYUKKETU,
		HYOKA_CUSTOM,
		SIEN_SPORTS_TEST = 704,
		GT_BUNSEKI_SINDAN = 1005
	}
}
