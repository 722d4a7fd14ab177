/*
 * Delegate that passes one string, customBunreiData, to all-paste request handlers.
 */
namespace quateto.Common.Misc
{
    public delegate void CustomBunreiAllPasteRequestEventHandler(string customBunreiData);
}
