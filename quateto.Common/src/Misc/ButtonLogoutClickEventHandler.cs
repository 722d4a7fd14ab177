/*
 * Parameterless delegate for logout-button click handlers, carrying no sender or data.
 */
namespace quateto.Common.Misc
{
    public delegate void ButtonLogoutClickEventHandler();
}
