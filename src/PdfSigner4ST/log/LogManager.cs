/*
 * Wraps a single log4net logger, looked up once by the name in the LogName app setting, and sends
 * each message to the log4net method matching its LogLevel.
 */
using System;
using System.Configuration;
using System.Web;

namespace PdfSigner4ST.Log
{
    /// <summary>
    /// 日志管理类
    /// </summary>
    public class LogManager
    {
        /// <summary>
        /// Shared by all callers and set once in the static constructor, before any Write runs.
        /// </summary>
        private static log4net.ILog _log;

        static LogManager()
        {
            _log = log4net.LogManager.GetLogger(ConfigurationManager.AppSettings["LogName"]);
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="message">消息</param>
        /// <param name="level">级别</param>
        public static void Write(string message, LogLevel level)
        {
            // Only the five listed levels are written; any other LogLevel value is dropped without
            // notice.
            switch (level)
            {
                case LogLevel.Debug:
                    _log.Debug(message);
                    break;
                case LogLevel.Error:
                    _log.Error(message);
                    break;
                case LogLevel.Fatal:
                    _log.Fatal(message);
                    break;
                case LogLevel.Warn:
                    _log.Warn(message);
                    break;
                case LogLevel.Info:
                    _log.Info(message);
                    break;
            }
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="message"></param>
        /// <param name="e"></param>
        /// <param name="level"></param>
        public static void Write(string message, Exception e, LogLevel level)
        {
            // Same routing, with the exception passed to log4net so its details are logged
            // together with the message.
            switch (level)
            {
                case LogLevel.Debug:
                    _log.Debug(message, e);
                    break;
                case LogLevel.Error:
                    _log.Error(message, e);
                    break;
                case LogLevel.Fatal:
                    _log.Fatal(message, e);
                    break;
                case LogLevel.Warn:
                    _log.Warn(message, e);
                    break;
                case LogLevel.Info:
                    _log.Info(message, e);
                    break;
            }
        }
    }
}
