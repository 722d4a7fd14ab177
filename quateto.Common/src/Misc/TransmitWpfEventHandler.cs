/*
 * Generic delegate that passes any T evntType together with an object sender.
 */
namespace quateto.Common.Misc
{
    public delegate void TransmitWpfEventHandler<T>(T evntType, object sender);
}
