/*
 * General-purpose delegate that carries a single bool flag, isFlag, to its handlers.
 */
namespace quateto.Common.Misc
{
    public delegate void BoolTrueOrFalseEventHandler(bool isFlag);
}
