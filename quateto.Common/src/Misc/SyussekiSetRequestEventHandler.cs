/*
 * Delegate that passes one int, syussekiboCd, to handlers and returns nothing.
 */
namespace quateto.Common.Misc
{
	public delegate void SyussekiSetRequestEventHandler(int syussekiboCd);
}
