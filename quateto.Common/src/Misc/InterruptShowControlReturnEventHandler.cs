/*
 * Parameterless delegate, paired by name with InterruptShowControlEventHandler, that carries no
 * data.
 */
namespace quateto.Common.Misc
{
    public delegate void InterruptShowControlReturnEventHandler();
}
