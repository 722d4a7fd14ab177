/*
 * Delegate that passes one string, submenu, to handlers and returns no value.
 */
namespace quateto.Common.Misc
{
	public delegate void ChangeTopMenuEventHander(string submenu);
}
