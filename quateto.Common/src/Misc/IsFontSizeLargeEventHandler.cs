/*
 * Delegate that passes one bool, isLarge, to handlers and returns nothing.
 */
namespace quateto.Common.Misc
{
    public delegate void IsFontSizeLargeEventHandler(bool isLarge);
}
