/*
 * Same signature as ChangeRightNaviShowControlEventHandler, taking one MainRaightNaviBase control
 * argument.
 */
using quateto.Common.Controls.Main;

namespace quateto.Common.Misc
{
    public delegate void InterruptShowControlEventHandler(MainRaightNaviBase control);
}
