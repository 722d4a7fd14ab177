/*
 * Parameterless delegate for logout handlers that carries no data and returns nothing.
 */
namespace quateto.Common.Misc
{
    public delegate void LogoutEventHandler();
}
