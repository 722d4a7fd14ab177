/*
 * Same shape as ButtonClickEventHander: a sender plus CancelEventArgs, whose Cancel any handler
 * may set.
 */
using System.ComponentModel;

namespace quateto.Common.Misc
{
    public delegate void ButtonExtClickEventHander(object sender, CancelEventArgs e);
}
