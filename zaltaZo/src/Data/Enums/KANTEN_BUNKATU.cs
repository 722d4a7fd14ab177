/*
 * BUNKATU is 1 and NORMAL is 2, both set explicitly, and zero names no member.
 */
namespace zaltaZo.Data.Enums
{
	public enum KANTEN_BUNKATU
	{
		BUNKATU = 1,
		NORMAL = 2
	}
}
