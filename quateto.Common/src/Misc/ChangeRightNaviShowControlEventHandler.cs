/*
 * Delegate that hands one MainRaightNaviBase control to handlers and returns nothing.
 */
using quateto.Common.Controls.Main;

namespace quateto.Common.Misc
{
    public delegate void ChangeRightNaviShowControlEventHandler(MainRaightNaviBase control);
}
