/*
 * Owns a single log4net logger configured from an XML file beside the executable and exposes
 * level-named methods that forward to it. The first access to Logger builds the instance in a
 * fixed order: it loads the configuration, fetches the logger, then sets UTF-8 on the root
 * logger's file appender, which exists only once configuration has run. Debug-level methods carry
 * Conditional attributes, so calls to them vanish from callers compiled without a matching symbol.
 * ChangeLogLevel changes the root logger's level at run time, which moves the threshold for every
 * logger without a level of its own.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Logger = log4net.Repository.Hierarchy.Logger;

namespace ZipCoder.Utils
{
    /// <summary>
    /// ロガー.
    /// </summary>
    public class LoggerUtil
    {
        /// <summary>
        /// ログレベル定義.
        /// </summary>
        public enum LogLevel
        {
            /// <summary>
            /// ChangeLogLevel maps each member one to one onto a log4net level, running from most
            /// to least detailed.
            /// </summary>
            TRACE,
            DEBUG,
            INFO,
            WARNING,
            ERROR
        }

        /// <summary>
        /// ファイルアペンダー名.
        /// </summary>
        private static readonly string AppenderName = "FileAppender";

        /// <summary>
        /// インスタンス保持変数.
        /// </summary>
        private static LoggerUtil logInstance = null;

        /// <summary>
        /// ロガー.
        /// </summary>
        private ILog logger;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        private LoggerUtil()
        {
            // Configuration must load before the logger is fetched and the appender looked up,
            // because the appender comes from the XML.
            this.InitializeLog4Net();
            this.logger = LogManager.GetLogger(typeof(LoggerUtil));
            this.SettingFileName();
        }

        /// <summary>
        /// Gets シングルトン用プロパティ.
        /// </summary>
        public static LoggerUtil Logger
        {
            get
            {
                // Created on first use; every later call returns the same instance.
                if (logInstance == null)
                {
                    logInstance = new LoggerUtil();
                }

                return logInstance;
            }
        }

        /// <summary>
        /// Gets ルートロガー取得プロパティ.
        /// </summary>
        private Logger RootLogger
        {
            get
            {
                if (this.logger == null)
                {
                    return null;
                }

                // Root is reached by casting the repository to Hierarchy, log4net's default
                // repository type. Any other repository type makes the cast throw
                // InvalidCastException.
                return ((log4net.Repository.Hierarchy.Hierarchy)this.logger.Logger.Repository).Root;
            }
        }

        /// <summary>
        /// 致命的な障害が発生した.
        /// </summary>
        /// <param name="logMessage">ログ出力メッセージ</param>
        /// <param name="ex">Exception</param>
        public void Fatal(string logMessage, Exception ex)
        {
            this.logger.Fatal(logMessage, ex);
        }

        /// <summary>
        /// プログラム内の障害(Exception等)が発生した.
        /// </summary>
        /// <param name="logMessage">ログ出力メッセージ</param>
        public void Error(string logMessage)
        {
            this.logger.Error(logMessage);
        }

        /// <summary>
        /// プログラム内の障害(Exception等)が発生した.
        /// </summary>
        /// <param name="logMessage">ログ出力メッセージ</param>
        /// <param name="ex">Exception</param>
        public void Error(string logMessage, Exception ex)
        {
            // The exception object reaches log4net only while DEBUG is enabled. At higher
            // thresholds only the message is written, without the stack trace.
            if (this.logger.IsDebugEnabled)
            {
                this.logger.Error(logMessage, ex);
            }
            else
            {
                // リリース時にStackTraceが出力されないように措置する
                this.logger.Error(logMessage);
            }
        }

        /// <summary>
        /// プログラム内の障害(Exception等)が発生した.
        /// </summary>
        /// <param name="logMessage">ログ出力メッセージ</param>
        /// <param name="args">パラメータ</param>
        public void Error(string logMessage, params object[] args)
        {
            string.Format(logMessage, args);
            // log4net formats the message only when ERROR is enabled.
            this.logger.ErrorFormat(logMessage, args);
        }

        /// <summary>
        /// 何かをトリガとして表に表れなかった障害が発生した.
        /// </summary>
        /// <param name="logMessage">ログ出力メッセージ</param>
        public void Warn(string logMessage)
        {
            this.logger.Warn(logMessage);
        }

        /// <summary>
        /// 何かをトリガとして表に表れなかった障害が発生した.
        /// </summary>
        /// <param name="logMessage">ログ出力メッセージ</param>
        /// <param name="args">パラメータ</param>
        public void Warn(string logMessage, params object[] args)
        {
            string.Format(logMessage, args);
            this.logger.WarnFormat(logMessage, args);
        }

        /// <summary>
        /// 通常動作中の動作状態を出力する">
        /// <param name="logMessage">ログ出力メッセージ</param>
        public void Info(string logMessage)
        {
            this.logger.Info(logMessage);
        }

        /// <summary>
        /// 通常動作中の動作状態を出力する">
        /// <param name="logMessage">ログ出力メッセージ</param>
        /// <param name="args">パラメータ</param>
        public void Info(string logMessage, params object[] args)
        {
            string.Format(logMessage, args);
            this.logger.InfoFormat(logMessage, args);
        }

        /// <summary>
        /// デバッグ時に必要な情報を出力する">
        /// <param name="logMessage">ログ出力メッセージ</param>
        [Conditional("DEBUG")]
        public void Debug(string logMessage)
        {
            // Because of Conditional("DEBUG"), a call compiles away entirely, argument evaluation
            // included, in a caller built without DEBUG.
            this.logger.Debug(logMessage);
        }

        /// <summary>
        /// パフォーマンスデバッグ.
        /// </summary>
        /// <param name="logMessage">ログ出力メッセージ</param>
        [Conditional("PERFORMANCE")]
        [Conditional("DEBUG")]
        [Conditional("ANALYZE")]
        public void PerformanceDebug(string logMessage)
        {
            // Kept when the caller defines any of PERFORMANCE, DEBUG or ANALYZE, and written at
            // DEBUG level, so it obeys that threshold.
            this.logger.Debug(logMessage);
        }

        /// <summary>
        /// 解析デバッグ.
        /// </summary>
        /// <param name="logMessage">ログ出力メッセージ</param>
        [Conditional("DEBUG")]
        [Conditional("ANALYZE")]
        public void AnalyzeDebug(string logMessage)
        {
            // Kept under DEBUG or ANALYZE, and also written at DEBUG level.
            this.logger.Debug(logMessage);
        }

        /// <summary>
        /// デバッグ出力.
        /// </summary>
        /// <param name="logMessage">ログ出力メッセージ</param>
        /// <param name="ex">Exception</param>
        [Conditional("DEBUG")]
        public void Debug(string logMessage, Exception ex)
        {
            this.logger.Debug(logMessage, ex);
        }

        /// <summary>
        /// デバッグ出力.
        /// </summary>
        /// <param name="logMessage">ログ出力メッセージ</param>
        /// <param name="args">パラメータ</param>
        [Conditional("DEBUG")]
        public void Debug(string logMessage, params object[] args)
        {
            string.Format(logMessage, args);
            this.logger.DebugFormat(logMessage, args);
        }

        /// <summary>
        /// トレース出力.
        /// </summary>
        /// <param name="logMessage">ログ出力メッセージ</param>
        public void Trace(string logMessage)
        {
            // ILog has no trace method, so the underlying logger is called with Level.Trace.
            // Passing this class's type lets log4net skip these frames when it finds the caller
            // location.
            this.logger.Logger.Log(typeof(LoggerUtil), Level.Trace, logMessage, null);
        }

        /// <summary>
        /// トレース出力.
        /// </summary>
        /// <param name="logMessage">ログ出力メッセージ</param>
        /// <param name="ex">Exception</param>
        public void Trace(string logMessage, Exception ex)
        {
            this.logger.Logger.Log(typeof(LoggerUtil), Level.Trace, logMessage, ex);
        }

        /// <summary>
        /// トレース出力.
        /// </summary>
        /// <param name="logMessage">ログ出力メッセージ</param>
        /// <param name="args">パラメータ</param>
        public void Trace(string logMessage, params object[] args)
        {
            // Unlike the other format overloads, this one always builds the text, even when TRACE
            // is disabled.
            string message = string.Format(logMessage, args);
            this.logger.Logger.Log(typeof(LoggerUtil), Level.Trace, message, null);
        }

        /// <summary>
        /// ログレベルを切り替える.
        /// </summary>
        /// <param name="level">ログレベル</param>
        public void ChangeLogLevel(LogLevel level)
        {
            // A value outside the enum reaches the default and leaves the level unchanged.
            switch (level)
            {
                case LogLevel.TRACE:
                    // The root level is the threshold for loggers that set none themselves, this
                    // class's logger among them.
                    this.RootLogger.Level = Level.Trace;
                    break;
                case LogLevel.DEBUG:
                    this.RootLogger.Level = Level.Debug;
                    break;
                case LogLevel.INFO:
                    this.RootLogger.Level = Level.Info;
                    break;
                case LogLevel.WARNING:
                    this.RootLogger.Level = Level.Warn;
                    break;
                case LogLevel.ERROR:
                    this.RootLogger.Level = Level.Error;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// log4net初期化.
        /// </summary>
        private void InitializeLog4Net()
        {
            string executionDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The path is joined as plain text with a backslash, so the file is always
            // Log4net.config.xml in the executable's folder.
            string log4netFile = string.Format("{0}{1}", executionDir, "\\Log4net.config.xml");
            // The configuration goes into the default repository, the same one
            // LogManager.GetLogger uses next.
            XmlConfigurator.Configure(LogManager.GetRepository(), new FileInfo(log4netFile));
        }

        /// <summary>
        /// ファイルアペンダーの文字コードをUTF8に設定する.
        /// </summary>
        private void SettingFileName()
        {
            // The appender is found by the name set in the XML. If the configuration has no
            // appender by that name, or it is not a FileAppender, the encoding stays as
            // configured.
            FileAppender appender = this.RootLogger.GetAppender(AppenderName) as FileAppender;

            if (appender == null)
            {
                return;
            }

            appender.Encoding = System.Text.Encoding.UTF8;
        }
    }
}
