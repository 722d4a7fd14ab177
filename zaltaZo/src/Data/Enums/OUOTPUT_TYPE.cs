/*
 * Values run 1 to 4, and SHUKEI 1 and TANGEN 2 match INPUT_TYPE's numbers.
 */
namespace zaltaZo.Data.Enums
{
	public enum OUOTPUT_TYPE
	{
		SHUKEI = 1,
		TANGEN,
		BUNPU_JIDO,
		BUNPU_GRAPH
	}
}
