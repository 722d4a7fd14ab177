/*
 * Delegate that passes beforeText and afterText; unlike the all-replace variant, it carries no
 * count.
 */
namespace quateto.Common.Misc
{
    public delegate void ReplaceRequestEventHandler(string beforeText, string afterText);
}
