/*
 * Close-query delegate whose handlers may set CancelEventArgs.Cancel, which the raiser can read
 * afterwards.
 */
using System.ComponentModel;

namespace quateto.Common.Misc
{
    public delegate void CloseQueryWindowEventHandler(object sender, CancelEventArgs e);
}
