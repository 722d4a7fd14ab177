/*
 * Delegate that passes one int, height, to handlers and returns nothing.
 */
namespace quateto.Common.Misc
{
    public delegate void WindowSizeChangeEventHandler(int height);
}
