/*
 * Parameterless delegate ButtonAddSenseiClickEventHander, whose handlers receive no sender or
 * arguments.
 */
namespace quateto.Common.Misc
{
    public delegate void ButtonAddSenseiClickEventHander();
}
