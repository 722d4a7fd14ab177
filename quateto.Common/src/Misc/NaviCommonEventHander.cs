/*
 * Generic delegate taking an unconstrained type T as evntType, plus an int value.
 */
namespace quateto.Common.Misc
{
    public delegate void NaviCommonEventHander<T>(T evntType, int value);
}
