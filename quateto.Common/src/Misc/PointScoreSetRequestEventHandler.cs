/*
 * Delegate that passes a bool value and a float scoref, the float counterpart of
 * ScoreSetRequestEventHandler.
 */
namespace quateto.Common.Misc
{
    public delegate void PointScoreSetRequestEventHandler(bool value, float scoref);
}
