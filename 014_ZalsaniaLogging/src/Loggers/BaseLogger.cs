/*
 * Writes messages handed over by the exception-logging base class to log4net, choosing the log4net
 * method that matches the requested level. One static logger, named after this class, is shared by
 * every instance and subclass.
 */
using Zalsania.Kernel.Logging;
using Zalsania.Kernel.Logging.Formatters;
using System.Reflection;
using log4net;
using System.Diagnostics;

namespace Zalsania.Logging.Loggers
{
    public class BaseLogger : AbstractExceptionLogger
    {
        /// <summary>
        /// Resolved once, when the type is initialized, from the declaring type of the running
        /// initializer, so it is always named for BaseLogger.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public BaseLogger(IExceptionFormatter exceptionFormatter = null, IObjectFormatter objectFormatter = null)
            : base(exceptionFormatter, objectFormatter)
        { }
        protected override void Log(string message, Level level = Level.Info)
        {
            // A null message is logged as an empty string.
            message = message ?? "";
            // A level value outside these five cases matches no branch, so nothing is written.
            switch (level)
            {
                case Level.Debug:
                    {
                        log.Debug(message);
                        break;
                    }
                case Level.Info:
                    {
                        log.Info(message);
                        break;
                    }
                case Level.Warn:
                    {
                        log.Warn(message);
                        break;
                    }
                case Level.Error:
                    {
                        log.Error(message);
                        break;
                    }
                case Level.Fatal:
                    {
                        log.Fatal(message);
                        break;
                    }
            }
        }
    }
}
