using System;
namespace ZipCoder.Utils
{
    /// <summary>
    /// 処理性能種別.
    /// </summary>
    public class PerformanceEnum
    {
        private string label = string.Empty;

        /// <summary>
        /// Private constructor: the four static fields are the only instances.
        /// </summary>
        private PerformanceEnum(string label)
        {
            this.label = label;
        }

        public static readonly PerformanceEnum Start = new PerformanceEnum("[起動]");

        public static readonly PerformanceEnum Load = new PerformanceEnum("[ロード]");

        public static readonly PerformanceEnum Save = new PerformanceEnum("[保存]");

        public static readonly PerformanceEnum Move = new PerformanceEnum("[画面遷移]");

        public override string ToString()
        {
            return label.ToString();
        }
    }

    /// <summary>
    /// ロガーラッパー.
    /// </summary>
    public class LoggerWrap
    {
        /// <summary>
        /// オペレーションフラグ.
        /// </summary>
        private const string PrefixOperation = "[Operation]";

        /// <summary>
        /// パフォーマンスフラグ.
        /// </summary>
        private const string PrefixPerformance = "[Performance]";

        /// <summary>
        /// 解析フラグ.
        /// </summary>
        private const string PrefixAnalyze = "[Analyze]";

        /// <summary>
        /// オペレーションログを出力する.
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void Operation(string message)
        {
            // The prefix lets operation entries be filtered out from other Info lines.
            var logMsg = string.Format("{0}{1}", PrefixOperation, message);
            LoggerUtil.Logger.Info(logMsg);
        }

        /// <summary>
        /// プログラムのデバッグログを出力する.
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void Debug(string message)
        {
        }

        /// <summary>
        /// パフォーマンスログを出力する.
        /// </summary>
        /// <param name="objType">種別</param>
        /// <param name="message">メッセージ</param>
        public static void Performance(PerformanceEnum objType, string message)
        {
        }

        /// <summary>
        /// 解析ログを出力する.
        /// </summary>
        /// <param name="objType">種別</param>
        /// <param name="message">メッセージ</param>
        public static void Analyze(PerformanceEnum objType, string message)
        {
        }

        /// <summary>
        /// エラーログを出力する.
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void Error(string message)
        {
            LoggerUtil.Logger.Error(message);
        }

        /// <summary>
        /// エラーログを出力する.
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="stackTrace">スタックトレース</param>
        public static void Error(string message, string stackTrace)
        {
            // Message and stack trace go in one string on separate lines, so the trace is logged
            // whatever the debug setting, unlike LoggerUtil.Error with an Exception.
            LoggerUtil.Logger.Error(string.Format("{0}{1}{2}", message, Environment.NewLine, stackTrace));
        }

        /// <summary>
        /// ワーニングログを出力する.
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void Warning(string message)
        {
            LoggerUtil.Logger.Warn(message);
        }

        /// <summary>
        /// ワーニングログを出力する.
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="stackTrace">スタックトレース</param>
        public static void Warning(string message, string stackTrace)
        {
            LoggerUtil.Logger.Warn(string.Format("{0}{1}{2}", message, Environment.NewLine, stackTrace));
        }
    }
}
