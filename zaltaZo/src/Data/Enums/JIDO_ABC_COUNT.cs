/*
 * Values step down by one from 9999 for COUNT_A to 9995 for COUNT_E.
 */
namespace zaltaZo.Data.Enums
{
	public enum JIDO_ABC_COUNT
	{
		COUNT_A = 9999,
		COUNT_B = 9998,
		COUNT_C = 9997,
		COUNT_D = 9996,
		COUNT_E = 9995
	}
}
