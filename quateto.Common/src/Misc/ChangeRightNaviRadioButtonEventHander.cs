/*
 * Delegate that passes one int, change, to handlers and returns nothing.
 */
namespace quateto.Common.Misc
{
    public delegate void ChangeRightNaviRadioButtonEventHander(int change);
}
