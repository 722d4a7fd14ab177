/*
 * Delegate that passes an int replaceCount, with the same name and type as
 * AllReplaceRequestEventHandler's ref parameter.
 */
namespace quateto.Common.Misc
{
    public delegate void ShowAllReplaceResultEventHandler(int replaceCount);
}
