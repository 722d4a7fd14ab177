/*
 * Delegate that passes one bool, isAuto, to handlers and returns no value.
 */
namespace quateto.Common.Misc
{
    public delegate void AutoCalcHyoteiEventHandler(bool isAuto);
}
