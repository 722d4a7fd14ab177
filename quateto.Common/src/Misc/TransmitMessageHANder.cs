/*
 * Delegate that passes one string, msg, to handlers and returns nothing.
 */
namespace quateto.Common.Misc
{
	public delegate void TransmitMessageHander(string msg);
}
