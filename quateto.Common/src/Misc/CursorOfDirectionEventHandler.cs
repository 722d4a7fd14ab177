/*
 * Delegate that passes one CURSOR_MOVE mode value from zaltaZo.Data.Enums to handlers.
 */
using zaltaZo.Data.Enums;

namespace quateto.Common.Misc
{
    public delegate void CursorOfDirectionEventHandler(CURSOR_MOVE mode);
}
