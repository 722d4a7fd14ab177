/*
 * Parameterless delegate ScoreClearRequestEventHandler, whose handlers receive no arguments and
 * return nothing.
 */
namespace quateto.Common.Misc
{
    public delegate void ScoreClearRequestEventHandler();
}
