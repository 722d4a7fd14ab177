/*
 * SYUSSEKI_BANGO is 1 and TOKUTEN is 2, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum DISP_ORDER
	{
		SYUSSEKI_BANGO = 1,
		TOKUTEN
	}
}
