/*
 * Delegate that passes one string, grade, to handlers and returns nothing.
 */
namespace quateto.Common.Misc
{
    public delegate void GradeSetRequestEventHandler(string grade);
}
