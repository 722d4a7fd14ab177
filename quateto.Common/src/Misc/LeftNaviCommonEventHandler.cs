/*
 * Delegate that passes a LEFTNAVI_EVENT_TYPE value plus an int value to handlers.
 */
using zaltaZo.Data.Enums;

namespace quateto.Common.Misc
{
    public delegate void LeftNaviCommonEventHander(LEFTNAVI_EVENT_TYPE evntType, int value);
}
