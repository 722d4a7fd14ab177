/*
 * None is 0 and the default, Connected is 1 and Duplicated is 2.
 */
namespace zaltaZo.Data.Enums
{
	public enum LinkStatus
	{
		None,
		Connected,
		Duplicated
	}
}
