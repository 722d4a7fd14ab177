/*
 * Delegate that passes one string, bunrei, to handlers and returns nothing.
 */
namespace quateto.Common.Misc
{
    public delegate void BunreiSetRequestEventHandler(string bunrei);
}
