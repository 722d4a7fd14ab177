/*
 * Generic delegate with an unconstrained T evntType and an int value, the same shape as
 * NaviCommonEventHander.
 */
namespace quateto.Common.Misc
{
	public delegate void SetteiPageCommonEventHander<T>(T evntType, int value);
}
