/*
 * Click delegate that carries only the sender object, without any event arguments.
 */
namespace quateto.Common.Misc
{
    public delegate void ButtonStdClickEventHander(object sender);
}
