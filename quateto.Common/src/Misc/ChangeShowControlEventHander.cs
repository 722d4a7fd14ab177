/*
 * Delegate that passes an int subMenuCode together with a string array ctrlName.
 */
namespace quateto.Common.Misc
{
    public delegate void ChangeShowControlEventHander(int subMenuCode, string[] ctrlName);
}
