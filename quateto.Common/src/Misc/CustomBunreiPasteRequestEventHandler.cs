/*
 * Same signature as the all-paste variant: one string, customBunreiData, and no result.
 */
namespace quateto.Common.Misc
{
    public delegate void CustomBunreiPasteRequestEventHandler(string customBunreiData);
}
