/*
 * Delegate that passes one BOTTOMNAVI_EVENT_TYPE value from zaltaZo.Data.Enums to handlers.
 */
using zaltaZo.Data.Enums;

namespace quateto.Common.Misc
{
    public delegate void BottomNaviCommonEventHander(BOTTOMNAVI_EVENT_TYPE evntType);
}
