/*
 * Wraps a log4net logger in a single lazily created instance reached through LoggerUtil.Logger.
 * The first access runs the private constructor, which loads the log4net XML configuration from
 * the folder of the executing assembly, takes a logger named after LoggerUtil, and then switches
 * the root logger's appender named FileAppender to UTF-8; configuration has to come first because
 * that appender only exists once the file is loaded. The public methods forward to log4net at
 * fixed levels, Trace goes through the lower-level ILogger because ILog has no trace call, and
 * ChangeLogLevel moves the root threshold at run time. The Debug family carries Conditional
 * attributes, so their calls vanish from builds without the matching symbols.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

using log4net;
using log4net.Repository.Hierarchy;
using log4net.Layout;
using log4net.Appender;
using log4net.Core;

namespace zaltaZo.Common.Utils
{
    /// <summary>
    /// ログ出力用ユーティリティクラス。
    /// 【使用方法】
    /// LoggerUtil.Logger.XXXXメソッドでログを出力する。
    /// ※ 詳細はLogger.Logger部分を参照。
    /// </summary>
    public class LoggerUtil
    {
        /// <summary>
        /// Levels accepted by ChangeLogLevel; WARNING maps to log4net's Warn level.
        /// </summary>
        public enum LogLevel
        {
            TRACE,
            DEBUG,
            INFO,
            WARNING,
            ERROR
        }

        /// <summary>
        /// Set once in the constructor; RootLogger returns null while it is null.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// Must match the appender name in Log4net.config.xml for the UTF-8 setting to apply.
        /// </summary>
        private static readonly string AppenderName = "FileAppender";

        /// <summary>
        /// Created on the first read of Logger and never reset in this class.
        /// </summary>
        private static LoggerUtil logInstance = null;

        private LoggerUtil()
        {
            this.InitializeLog4Net();
            logger = LogManager.GetLogger(typeof(LoggerUtil));
            SettingFileName();
        }

        /// <summary>
        /// ロガー取得用プロパティ
        /// </summary>
        public static LoggerUtil Logger
        {
            get
            {
                // Because the instance is built on the first read, the log4net configuration is
                // loaded at that moment.
                if (logInstance == null)
                {
                    logInstance = new LoggerUtil();
                }
                return logInstance;
            }
        }

        /// <summary>
        /// ルートロガーを取得する
        /// </summary>
        private Logger RootLogger
        {
            get
            {
                if (this.logger == null)
                {
                    return null;
                }

                // The repository is cast to Hierarchy to reach its root logger; loggers without a
                // level of their own inherit the root's, which is what ChangeLogLevel sets.
                return ((Hierarchy)this.logger.Logger.Repository).Root;
            }
        }


        #region public メソッド

        /// 重大なエラーログ出力処理を行います。
        /// <param name="logMessage"> ログに出力するメッセージ</param>
        /// <param name="ex">例外オブジェクト</param>
        public void Fatal(string logMessage, Exception ex)
        {
            // Fatal always passes the exception on, whatever level is enabled.
            this.logger.Fatal(logMessage, ex);
        }

        /// <summary>
        /// エラーログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージ</param>
        public void Error(string logMessage)
        {
            this.logger.Error(logMessage);
        }

        /// <summary>
        /// エラーログ出力処理を行います。
        /// ログに指定された例外オブジェクトの情報も書き出します。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージ</param>
        /// <param name="ex">例外オブジェクト</param>
        public void Error(string logMessage, Exception ex)
        {
            // The exception and its stack trace are written only while the DEBUG level is enabled;
            // otherwise only the message is logged.
            if (this.logger.IsDebugEnabled)
            {
                this.logger.Error(logMessage, ex);
            }
            else
            {
                this.logger.Error(logMessage);
            }
        }

        /// <summary>
        /// エラーログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージで、出力パターン例示区分（{0}、{1}等）を含んだ固定長文字列</param>
        /// <param name="args">ログに出力するメッセージで、出力パターン例示区分を置換するためのパラメータリスト。パラメータのない場合はnullを設定</param>
        public void Error(string logMessage, params object[] args)
        {
            if (args != null)
            {
                string.Format(logMessage, args);
            }
            // ErrorFormat fills the {0}-style placeholders itself and formats only when the Error
            // level is enabled.
            this.logger.ErrorFormat(logMessage, args);
        }
        
        /// <summary>
        /// 警告ログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージ</param>
        public void Warn(string logMessage)
        {
            this.logger.Warn(logMessage);
        }
        
        /// <summary>
        /// 警告ログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージで、出力パターン例示区分（{0}、{1}等）を含んだ固定長文字列</param>
        /// <param name="args">ログに出力するメッセージで、出力パターン例示区分を置換するためのパラメータリスト。パラメータのない場合はnullを設定</param>
        public void Warn(string logMessage, params object[] args)
        {
            if (args != null)
            {
                string.Format(logMessage, args);
            }
            this.logger.WarnFormat(logMessage, args);
        }
        
        /// <summary>
        /// インフォログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージ</param>
        public void Info(string logMessage)
        {
            this.logger.Info(logMessage);
        }
        
        /// <summary>
        /// インフォログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージで、出力パターン例示区分（{0}、{1}等）を含んだ固定長文字列</param>
        /// <param name="args">ログに出力するメッセージで、出力パターン例示区分を置換するためのパラメータリスト。パラメータのない場合はnullを設定</param>
        public void Info(string logMessage, params object[] args)
        {
            if (args != null)
            {
                string.Format(logMessage, args);
            }
            this.logger.InfoFormat(logMessage, args);
        }
        
        /// <summary>
        /// デバッグログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージ</param>
        [System.Diagnostics.Conditional("DEBUG")]
        public void Debug(string logMessage)
        {
            // Because of Conditional("DEBUG"), calls compile only where the calling code defines
            // DEBUG; elsewhere the call and its argument evaluation are removed.
            this.logger.Debug(logMessage);
        }
        
        /// <summary>
        /// デバッグログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージ</param>
        [System.Diagnostics.Conditional("PERFORMANCE")]
        [System.Diagnostics.Conditional("ANALYZE")]
        [System.Diagnostics.Conditional("DEBUG")]
        public void PerformanceDebug(string logMessage)
        {
            // Calls compile when any one of PERFORMANCE, ANALYZE or DEBUG is defined at the call
            // site, and they log at log4net's Debug level.
            this.logger.Debug(logMessage);
        }

        /// <summary>
        /// デバッグログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージ</param>
        [System.Diagnostics.Conditional("ANALYZE")]
        [System.Diagnostics.Conditional("DEBUG")]
        public void AnalyzeDebug(string logMessage)
        {
            // Calls compile when ANALYZE or DEBUG is defined at the call site.
            this.logger.Debug(logMessage);
        }

        /// <summary>
        /// デバッグログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージ</param>
        /// <param name="ex">例外オブジェクト</param>
        [System.Diagnostics.Conditional("DEBUG")]
        public void Debug(string logMessage, Exception ex)
        {
            this.logger.Debug(logMessage, ex);
        }
        
        /// <summary>
        /// デバッグログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージで、出力パターン例示区分（{0}、{1}等）を含んだ固定長文字列</param>
        /// <param name="args">ログに出力するメッセージで、出力パターン例示区分を置換するためのパラメータリスト。パラメータのない場合はnullを設定</param>
        [System.Diagnostics.Conditional("DEBUG")]
        public void Debug(string logMessage, params object[] args)
        {
            if (args != null)
            {
                string.Format(logMessage, args);
            }
            this.logger.DebugFormat(logMessage, args);
        }

        /// <summary>
        /// トレースログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージ</param>
        public void Trace(string logMessage)
        {
            // typeof(LoggerUtil) is passed as the stack boundary, so caller location info in the
            // layout points past this wrapper to the code that called it.
            this.logger.Logger.Log(typeof(LoggerUtil), Level.Trace, logMessage, null);
        }
        
        /// <summary>
        /// トレースログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージ</param>
        public void Trace(string logMessage, Exception ex)
        {
            this.logger.Logger.Log(typeof(LoggerUtil), Level.Trace, logMessage, ex);
        }
        
        /// <summary>
        /// トレースログ出力処理を行います。
        /// </summary>
        /// <param name="logMessage">ログに出力するメッセージ</param>
        public void Trace(string logMessage, params object[] args)
        {
            // The message is formatted with string.Format before the call, so formatting happens
            // even when TRACE output is off.
            string msg = string.Format(logMessage, args);
            this.logger.Logger.Log(typeof(LoggerUtil), Level.Trace, msg, null);
        }
        
        /// <summary>
        /// ログレベルを変更する。
        /// </summary>
        /// <param name="level">
        /// TRACE、DEBUG、INFO、WARNING、ERRORのいずれかのログレベル。
        /// </param>
        public void ChangeLogLevel(LogLevel level)
        {
            // Changing the root level affects every logger that has no level of its own in the
            // configuration.
            switch (level)
            {
                case LogLevel.TRACE:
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
                // Values outside the enum leave the current level unchanged.
                default:
                    break;
            }
        }

        #endregion public メソッド



        #region protected/privateメソッド

        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        private void InitializeLog4Net()
        {
            // The config file is looked for in the folder of the assembly that holds this class.
            var dllLocation = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            var dllLocation2 = dllLocation + "\\Log4net.config.xml";

            // Configure reads the file once, so later edits to it are not picked up while the
            // program runs.
            log4net.Config.XmlConfigurator.Configure(LogManager.GetRepository(), new System.IO.FileInfo(dllLocation2));
        }

        /// <summary>
        /// ファイルアペンダーの設定
        /// </summary>
        private void SettingFileName()
        {
            // as gives null when no appender has that name or it is not a FileAppender; log4net's
            // RollingFileAppender derives from FileAppender and would match.
            FileAppender coustomLogAppender = RootLogger.GetAppender(AppenderName) as FileAppender;

            if (coustomLogAppender == null)
            {
                // Without such an appender the encoding from the configuration is kept.
                return;
            }

            // 出力エンコーディングをUTF-8にする
            coustomLogAppender.Encoding = System.Text.Encoding.UTF8;
        }
        #endregion protected/privateメソッド
    }
}
