/*
 * Click delegate with CancelEventArgs, so a handler can set Cancel for the raiser to read
 * afterwards.
 */
using System.ComponentModel;

namespace quateto.Common.Misc
{
    public delegate void ButtonClickEventHander(object sender, CancelEventArgs e);
}
