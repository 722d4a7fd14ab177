/*
 * Logs the elapsed milliseconds at named points in the code. The base time is the moment the class
 * is first used, or the most recent restart.
 */
using System.Diagnostics;
using zaltaZo.Common.Utils;

namespace quateto.Extensions
{
    /// <summary>
    /// 経過時間をログに出力します。
    /// </summary>
    public static class Ticks
    {
        /// <summary>
        /// All callers in the process share this one stopwatch, so a restart by any caller moves
        /// the base time for every later point.
        /// </summary>
        private static readonly Stopwatch watch = Stopwatch.StartNew();

        /// <summary>
        /// 前回の計測開始からの経過ミリ秒を出力します。
        /// </summary>
        /// <param name="point">計測地点の名前</param>
        /// <param name="isOutput">ログに出力するか</param>
        /// <param name="isRestart">出力後に計測をやり直すか</param>
        public static void PrintErapsedMilliSec(string point, bool isOutput, bool isRestart)
        {
            if (isOutput)
            {
                LoggerWrap.Analyze(string.Format("{0} : {1}ms", point, watch.ElapsedMilliseconds));
            }
            if (isRestart)
            {
                watch.Restart();
            }
        }
    }
}
