/*
 * Values run 1 to 8 from GAKUSYU to SYUKKETU, in listed order.
 */
namespace zaltaZo.Data.Enums
{
	public enum TUUTI_SHOSHIKI_FIELD_TYPE
	{
		GAKUSYU = 1,
		KODO,
		GAIKOKUGO_KATUDO,
		SOGO_GAKUSYU,
		DOUTOKU,
		SOGO_SYOKEN,
		TOKUBETU_KATUDO,
		SYUKKETU
	}
}
