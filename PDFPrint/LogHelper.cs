/*
 * Sends application log messages to log4net through one shared static logger. The static
 * constructor configures log4net once from an XML file embedded in the assembly. Both WriteLog
 * overloads then map a LogType to the matching log4net level and write only when that level is
 * enabled. Current exposes the same logger for direct use.
 */
using System;
using System.IO;
using log4net;
using System.Reflection;
using log4net.Config;

namespace PDFPrint
{
    public class LogHelper
    {
        /// <summary>
        /// Created and configured once in the static constructor, so every caller in the process
        /// shares this logger.
        /// </summary>
        private static readonly ILog _Log;
        /// <summary>
        /// Runs once before LogHelper is first used, so log4net is configured before any WriteLog
        /// call.
        /// </summary>
        static LogHelper()
        {
            _Log = log4net.LogManager.GetLogger(typeof(LogHelper));
            //这里 为字符串
            string configPath = Assembly.GetExecutingAssembly().GetName().Name + ".log4net.config";
            // The resource name is the assembly name plus .log4net.config, so the config must be
            // embedded under exactly that name.
            using (Stream configFile = Assembly.GetExecutingAssembly().GetManifestResourceStream(configPath))
            {
                // The stream is read here and disposed when the using block ends, after
                // configuration has finished.
                XmlConfigurator.Configure(configFile);
            }
        }

        /// <summary>
        /// Returns the same logger that WriteLog uses, for callers that want log4net's own API.
        /// </summary>
        public static ILog Current
        {
            get
            {
                return _Log;
            }
        }



        private static void WriteToFile(object content, string type)
        {

        }

        /// <summary>
        /// Each level is checked with its IsXxxEnabled flag first, so messages below the configured
        /// threshold are skipped.
        /// </summary>
        public static void WriteLog(string info, LogType logtype)
        {
            WriteToFile(info, logtype.ToString());
            switch (logtype)
            {
                
                case LogType.FATAL:
                    if (_Log.IsFatalEnabled)
                    {
                        _Log.Fatal(info);
                    }
                    break;
                case LogType.ERROR:
                    if (_Log.IsErrorEnabled)
                    {
                        _Log.Error(info);
                    }
                    break;
                case LogType.WARN:
                    if (_Log.IsWarnEnabled)
                    {
                        _Log.Warn(info);
                    }
                    break;
                case LogType.INFO:
                    if (_Log.IsInfoEnabled)
                    {
                        _Log.Info(info);
                    }
                    break;
                case LogType.DEBUG:
                    if (_Log.IsDebugEnabled)
                    {
                        _Log.Debug(info);
                    }
                    break;
                // Reached by values outside 1 to 5, such as default(LogType), which is 0; those
                // messages are logged at Debug.
                default:
                    if (_Log.IsDebugEnabled)
                    {
                        _Log.Debug(info);
                    }
                    break;
            }
        }

        /// <summary>
        /// Uses the same level mapping as the other overload, but passes the exception to log4net
        /// so it is recorded with the message.
        /// </summary>
        public static void WriteLog(string info, Exception se, LogType logtype)
        {
            WriteToFile(info, logtype.ToString());
            switch (logtype)
            {
                case LogType.FATAL:
                    if (_Log.IsFatalEnabled)
                    {
                        _Log.Fatal(info, se);
                    }
                    break;
                case LogType.ERROR:
                    if (_Log.IsErrorEnabled)
                    {
                        _Log.Error(info, se);
                    }
                    break;
                case LogType.WARN:
                    if (_Log.IsWarnEnabled)
                    {
                        _Log.Warn(info, se);
                    }
                    break;
                case LogType.INFO:
                    if (_Log.IsInfoEnabled)
                    {
                        _Log.Info(info, se);
                    }
                    break;
                case LogType.DEBUG:
                    if (_Log.IsDebugEnabled)
                    {
                        _Log.Debug(info, se);
                    }
                    break;
                default:
                    if (_Log.IsDebugEnabled)
                    {
                        _Log.Debug(info, se);
                    }
                    break;
            }
        }


        /// <summary>
        /// Values start at 1, so an unset LogType field is 0, matches no case and falls to the
        /// default branch.
        /// </summary>
        public enum LogType
        {
            FATAL = 1,
            ERROR = 2,
            WARN = 3,
            INFO = 4,
            DEBUG = 5
        }
    }
}
