/*
 * Writes each log message as one line to a TextWriter: the current TimeMachine time in invariant
 * culture, a level prefix and the message, joined by single spaces.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using Zalsania.Kernel.Extensions;
using Zalsania.Kernel.Logging.Formatters;
using Zalsania.Kernel.Time.TimeMachine;

namespace Zalsania.Kernel.Logging {
    public class TextWriterLogger : AbstractExceptionLogger {
        private readonly Dictionary<Level, string> prefixes;

        public TextWriterLogger(TextWriter writer, ITimeMachine timeMachine, IExceptionFormatter exceptionFormatter = null, IObjectFormatter objectFormatter = null) : base(exceptionFormatter, objectFormatter) {
            Writer = writer;
            TimeMachine = timeMachine;

            prefixes = new Dictionary<Level, string> {
                {Level.Debug, "DEBUG:"},
                {Level.Error, "ERROR:"},
                {Level.Warn, "WARNING:"},
                {Level.Info, "INFO:"},
                {Level.Fatal, "FATAL:"}
            };
        }

        private TextWriter Writer { get; set; }
        private ITimeMachine TimeMachine { get; set; }

        protected override void Log(string message, Level errorLevel = Level.Info) {
            // A level missing from the prefix table falls back to UNKNOWN: instead of failing.
            var prefix = prefixes.SafeGetValue(errorLevel) ?? "UNKNOWN:";

            var lines = new[] {TimeMachine.Now.ToString(CultureInfo.InvariantCulture), prefix, message};
            // Blank parts are dropped before joining, so an empty message writes only the time and
            // the prefix, such as the time followed by ERROR: with no trailing space.
            Writer.WriteLine(string.Join(" ", lines.Where(it => !string.IsNullOrWhiteSpace(it))));
        }
    }
}
