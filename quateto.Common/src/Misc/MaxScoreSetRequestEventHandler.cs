/*
 * Parameterless delegate MaxScoreSetRequestEventHandler, whose handlers receive no arguments at
 * all.
 */
namespace quateto.Common.Misc
{
    public delegate void MaxScoreSetRequestEventHandler();
}
