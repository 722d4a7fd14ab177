/*
 * Replace-request delegate whose ref replaceCount lets each handler change a count that the caller
 * reads after the call; chained handlers see the earlier changes.
 */
namespace quateto.Common.Misc
{
    public delegate void AllReplaceRequestEventHandler(string beforeText, string afterText, ref int replaceCount);
}
