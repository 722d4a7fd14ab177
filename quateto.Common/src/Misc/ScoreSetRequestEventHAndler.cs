/*
 * Delegate that passes a bool value and an int score to handlers.
 */
namespace quateto.Common.Misc
{
    public delegate void ScoreSetRequestEventHandler(bool value, int score);
}
