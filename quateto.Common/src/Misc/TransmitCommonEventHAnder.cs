/*
 * Parameterless delegate TransmitCommonEventHander that carries no arguments and returns no
 * result.
 */
namespace quateto.Common.Misc
{
	public delegate void TransmitCommonEventHander();
}
