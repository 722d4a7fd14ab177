/*
 * Values run 1 to 5 in listed order, then CUSTOM_KOMOKU jumps to 9.
 */
namespace zaltaZo.Data.Enums
{
	public enum BUNREI_USE_TYPE
	{
		GAIKOKUGO = 1,
		GAKUSYU,
		TOKUBETU_KATUDO,
		SOGO_SYOKEN,
		DOUTOKU,
		CUSTOM_KOMOKU = 9
	}
}
