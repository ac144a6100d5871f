/*
 * Immutable record of one buffered log message, holding its level and the time it was created, as
 * LoggerLog stores and replays it.
 */
#region

using System;

#endregion

namespace Zalsania.Kernel.Logging
{
    public class LogEntry
    {
        public string Message { get; private set; }
        public Level Level { get; private set; }
        public DateTime CreateDateTime { get; private set; }

        public LogEntry(string message, Level level, DateTime createDateTime)
        {
            Message = message;
            Level = level;
            CreateDateTime = createDateTime;
        }
    }
}
