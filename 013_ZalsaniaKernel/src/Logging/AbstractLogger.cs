using System;
using System.Xml.Linq;
using Zalsania.Kernel.Logging.Formatters;

namespace Zalsania.Kernel.Logging
{
    // The AbstractLogger class provides implementations for functionality required for a logger that is not
    // specific to any particular logging library. It allows specific implementations to focus on only write
    // specific code.
    
    public abstract class AbstractLogger : ILogger
    {
        private IObjectFormatter ObjectFormatter { get; set; }


        protected abstract void Log(string message, Level level = Level.Info);

        /// <summary>
        /// CreateXmlString is the default callback, so subclasses may replace FormatMessageCallback
        /// to change how messages are escaped.
        /// </summary>
        protected AbstractLogger(IObjectFormatter objectFormatter = null)
        {
            ObjectFormatter = objectFormatter ?? new ObjectFormatter();
            FormatMessageCallback = CreateXmlString;
        }

        /// <summary>
        /// A message is passed through as XML only when it has a declaration; the declaration is
        /// dropped and the root is written on one line. Text that does not parse, or parses without
        /// a declaration, is escaped as text.
        /// </summary>
        private string CreateXmlString(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
                return message;
            try
            {
                XDocument result =XDocument.Parse(message);
                return result != null && result.Declaration != null ? result.Root != null ? result.Root.ToString(SaveOptions.DisableFormatting) : "" : message;
            }
            catch
            {
                // Not xml
                return new XText(message).ToString();
            }
        }
        protected Func<string, string> FormatMessageCallback { get; set; }

        protected string FormatMessage(string message)
        {
            if (FormatMessageCallback == null)
                return message;
            return FormatMessageCallback(message);
        }
        /// <summary>
        /// Strings are returned as they are; Log formats the result once. Returns null when
        /// the object is null or cannot be formatted.
        /// </summary>
        protected virtual string ToStringMessage(object message)
        {
            if (message == null)
            {
                return null;
            }
            var strMsg = message as string;

            if (strMsg != null)
            {
                return strMsg;
            }

            try
            {
                return ObjectFormatter.Format(message);
            }
            catch
            {
                // happens, never mind, we avoid any faults here
                return null;
            }
        }
        /// <summary>
        /// Formatting failures are swallowed, so logging an object never throws from here.
        /// </summary>
        public void Log(object message, Level level = Level.Info)
        {
            Log(FormatMessage(ToStringMessage(message)), level);
        }
    }
    public abstract class AbstractExceptionLogger : AbstractLogger, IExceptionLogger
    {
        protected AbstractExceptionLogger(IExceptionFormatter exceptionFormatter = null, IObjectFormatter objectFormatter = null)
            : base(objectFormatter)
        {
            ExceptionFormatter = exceptionFormatter ?? new DefaultExceptionFormatter();
        }

        protected override string ToStringMessage(object message)
        {
            var exception = message as Exception;
            if (exception == null)
            {
                return base.ToStringMessage(message);
            }

            try
            {
                // Returns an empty string when the formatter gives null. If the formatter throws,
                // only the exception message is logged.
                return ExceptionFormatter.Format(exception) ?? "";
            }
            catch
            {
                // happens, never mind, we avoid any faults here
                return FormatMessage(exception.Message);
            }
        }

        private IExceptionFormatter ExceptionFormatter { get; set; }

        /// <summary>
        /// Skips the second FormatMessage pass that Log(object) applies.
        /// </summary>
        public void Log(Exception exception, Level level = Level.Info)
        {
            Log(ToStringMessage(exception), level);
        }
    }
}
