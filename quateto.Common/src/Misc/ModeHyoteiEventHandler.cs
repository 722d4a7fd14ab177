/*
 * Delegate that passes one int, ModeABC, to handlers and returns nothing.
 */
namespace quateto.Common.Misc
{
    public delegate void ModeHyoteiEventHandler(int ModeABC);
}
