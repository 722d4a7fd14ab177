/*
 * Static shortcuts over LoggerUtil.Logger. Operation tags the message with "[Operation]" and logs
 * at Info, while Error and Warning forward at their own levels. Their two-string overloads put the
 * stack trace on a new line after the message, which is how StringExtensions logs the exceptions
 * it catches. Debug, Performance and Analyze have empty bodies, so calling them writes nothing.
 */
using System;

using System.Diagnostics;

namespace zaltaZo.Common.Utils
{
    /// <summary>
    /// ロガークラスを簡易に使用したいので、ラッパークラスを作成
    /// </summary>
    public class LoggerWrap
    {
        /// <summary>
        /// 操作
        /// </summary>
        public static void Operation(string message)
        {
            // No separator follows the prefix, so "Saved" is logged as "[Operation]Saved".
            LoggerUtil.Logger.Info(
                string.Format("{0}{1}", PrefixOperation, message)
            );
        }
        private const string PrefixOperation = "[Operation]";

        /// <summary>
        /// デバッグ情報
        /// </summary>
        public static void Debug(string message)
        {
        }

        /// <summary>
        /// 性能評価
        /// </summary>
        /// <param name="objType">enum値</param>
        /// <param name="message">出力文字列</param>
        public static void Performance(PerformanceEnum objType, string message)
        {
        }
        private const string PrefixPerformance = "[Performance]";

        /// <summary>
        /// 解析
        /// </summary>
        public static void Analyze(PerformanceEnum objType, string message)
        {
        }
        private const string PrefixAnalyze = "[Analyze]";

        /// <summary>
        /// 解析
        /// </summary>
        public static void Analyze(string message)
        {
        }

        /// <summary>
        /// エラー
        /// </summary>
        public static void Error(string message)
        {
            LoggerUtil.Logger.Error(message);
        }
        
        public static void Error(string message, string stackTrace)
        {
            // The result is the message, Environment.NewLine, then the stack trace, all as one
            // Error entry.
            LoggerUtil.Logger.Error(string.Format("{0}{1}{2}", message, Environment.NewLine, stackTrace));
        }

        /// <summary>
        /// 警告
        /// </summary>
        public static void Warning(string message)
        {
            LoggerUtil.Logger.Warn(message);
        }
        
        public static void Warning(string message, string stackTrace)
        {
            LoggerUtil.Logger.Warn(string.Format("{0}{1}{2}", message, Environment.NewLine, stackTrace));
        }
    }
}
