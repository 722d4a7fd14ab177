/*
 * Delegate that passes a single LoginArgs instance to login handlers and returns nothing.
 */
namespace quateto.Common.Misc
{
    public delegate void LoginEventHandler(LoginArgs loginArgs);
}
