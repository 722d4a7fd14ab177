/*
 * Parameterless delegate for cancel-button click handlers, with no sender or event data.
 */
namespace quateto.Common.Misc
{
    public delegate void ButtonCancelClickEventHander();
}
