/*
 * Parameterless delegate ShowYourokuAllReplaceEventHandler, whose handlers receive no data and
 * return nothing.
 */
namespace quateto.Common.Misc
{
    public delegate void ShowYourokuAllReplaceEventHandler();
}
