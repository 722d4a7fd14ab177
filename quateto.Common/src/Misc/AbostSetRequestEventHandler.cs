/*
 * Declares the delegate AbsenteeSetRequestEventHandler, which takes one bool, enable, and returns
 * nothing.
 */
namespace quateto.Common.Misc
{
    public delegate void  AbsenteeSetRequestEventHandler(bool enable);
}
