/*
 * Tests the logging kernel: log4net set up from configuration settings, BaseLogger,
 * TextWriterLogger and the LoggerLog buffer. A test first calls UseSettings, which writes a
 * log4net XML file into a temp folder for this instance. It then builds an AppConfiguration that
 * makes itself the default configuration, and only after that calls
 * Log4NetHelper.InitializeLog4Net. Dispose puts back the shared state that a test may have
 * changed, in a fixed order, and deletes the folder. The TextWriterLogger tests use FixedClock, so
 * every line starts with the same timestamp and the expected text can be written out exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;
using log4net.Appender;
using Xunit;
using Zalsania.Kernel.Configuration;
using Zalsania.Kernel.Logging;
using Zalsania.Kernel.Time.TimeMachine;
using Zalsania.Logging.Configuration;
using Zalsania.Logging.Loggers;

namespace RenroMex.Tests.Kernel013
{
    /// <summary>
    /// Uses the shared LoggerLog, log4net and ConfigurationManager; each test leaves them as it found them.
    /// </summary>
    public class LoggingTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder and log
        /// file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "k013-logging-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before any test calls UseSettings, which replaces the default configuration, so
        /// that Dispose can restore it.
        /// </summary>
        private readonly ConfigurationBase previousConfiguration = ConfigurationManager.Configuration;

        public LoggingTests()
        {
            Directory.CreateDirectory(folder);
            // LoggerLog is a shared singleton; clearing it first means HasItems only sees entries
            // from this test.
            LoggerLog.Instance.Clear();
        }

        public void Dispose()
        {
            LoggerLog.Instance.Clear();
            // Resets the repository of BaseLogger's assembly, which is the one InitializeLog4Net
            // configures and the tests later read.
            LogManager.ResetConfiguration(typeof(BaseLogger).Assembly);
            // The layout prints %property{Context}, and the tests expect it to read k013 after
            // initialization. The property is removed so that value does not carry into other
            // tests.
            GlobalContext.Properties.Remove("Context");
            // SetAsDefault is not public, so reflection is used to make the saved configuration
            // the default again.
            typeof(ConfigurationBase).GetMethod("SetAsDefault", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(previousConfiguration, null);
            Directory.Delete(folder, true);
        }

        private string LogFile
        {
            get { return Path.Combine(folder, "app.log"); }
        }

        /// <summary>
        /// The new AppConfiguration is not stored because its constructor already makes it the
        /// default. It carries the config file path and the Context value that InitializeLog4Net
        /// reads.
        /// </summary>
        private void UseSettings(string log4netXml)
        {
            var configFile = Path.Combine(folder, "log4net.config");
            File.WriteAllText(configFile, log4netXml);
            new AppConfiguration(new Dictionary<string, string> {{"log4net.config", configFile}, {"log4net.Context", "k013"}});
        }

        private string Log4NetXml
        {
            get
            {
                // The root logger at INFO writes only to the file appender. The "db" appender is
                // used only by k013.database, with additivity off. Its connection string, "from
                // file", is the value the database test expects to be replaced from settings.
                return "<log4net>" +
                       "<appender name='file' type='log4net.Appender.FileAppender'><file value='" + LogFile + "'/>" +
                       "<layout type='log4net.Layout.PatternLayout'><conversionPattern value='%level [%property{Context}] %message%newline'/></layout></appender>" +
                       "<appender name='db' type='log4net.Appender.AdoNetAppender'><connectionType value='No.Such.Connection, Nowhere'/>" +
                       "<connectionString value='Data Source=from file'/><commandText value='insert into Log values (1)'/></appender>" +
                       "<root><level value='INFO'/><appender-ref ref='file'/></root>" +
                       "<logger name='k013.database' additivity='false'><appender-ref ref='db'/></logger>" +
                       "</log4net>";
            }
        }

        [Fact]
        public void Log4NetSetUpFromSettingsWritesTheAppLogToItsFile()
        {
            UseSettings(Log4NetXml);

            Log4NetHelper.InitializeLog4Net();
            var logger = new BaseLogger(null, null);
            // An exception is written as an XML block over several lines, and its inner
            // exception's message appears under a head element.
            logger.Log(new InvalidOperationException("outer", new ArgumentException("disk is full")), Level.Error);
            logger.Log("started", Level.Warn);
            // The Debug and All entries leave no lines in the file; the file ends with the WARN
            // line.
            logger.Log("details", Level.Debug);
            logger.Log("everything", Level.All);
            // Shutting the repository down closes the file appender, so the whole log is written
            // and the file can be read.
            LogManager.GetLogger(typeof(BaseLogger)).Logger.Repository.Shutdown();

            var text = File.ReadAllText(LogFile);
            Assert.StartsWith("ERROR [k013] <exception>", text);
            Assert.Contains("<head>" + Environment.NewLine + "    <message>disk is full</message>", text);
            Assert.Contains("<message>outer</message>", text);
            Assert.EndsWith("</exception>" + Environment.NewLine + "WARN [k013] started" + Environment.NewLine, text);
            // After a successful setup, nothing is left waiting in LoggerLog.
            Assert.False(LoggerLog.Instance.HasItems(Level.All));
        }

        [Fact]
        public void DatabaseAppendersGetTheConnectionStringFromTheSettings()
        {
            UseSettings(Log4NetXml);

            Log4NetHelper.InitializeLog4Net();

            // The file gives "Data Source=from file", but the appender ends up with the
            // log4net.connectionString value from App.config (see SettingsTests).
            var appender = LogManager.GetRepository(typeof(BaseLogger).Assembly).GetAppenders().OfType<AdoNetAppender>().Single();
            Assert.Contains("Data Source=127.0.0.1", appender.ConnectionString);
            Assert.Contains("Initial Catalog=Logs", appender.ConnectionString);
        }

        [Fact]
        public void AnUnreadableLog4NetFileIsKeptInLoggerLogAndLeavesLog4NetUnset()
        {
            // This XML is cut off, so reading it fails.
            UseSettings("<log4net><root>");

            Log4NetHelper.InitializeLog4Net();
            new BaseLogger().Log("lost", Level.Fatal);

            // The setup failed, so the Fatal entry creates no log file. The failure is kept in
            // LoggerLog, but not as a Debug-level entry.
            Assert.False(File.Exists(LogFile));
            Assert.True(LoggerLog.Instance.HasItems(Level.All));
            Assert.False(LoggerLog.Instance.HasItems(Level.Debug));
        }

        [Fact]
        public void TextWriterLoggerWritesTimeLevelAndMessage()
        {
            var writer = new StringWriter();
            var logger = new TextWriterLogger(writer, new FixedClock());

            logger.Log("hello", Level.Warn);
            logger.Log("fish & chips <hot>", Level.Warn);
            logger.Log(new Exception("boom"), Level.Error);
            logger.Log(null);
            logger.Log(new Dictionary<string, object> {{"a", 1}, {"b", new[] {"x", "y"}}}, Level.Debug);
            logger.Log("<?xml version='1.0'?><a>\n  <b/>\n</a>", (Level) 99);

            // Each entry ends with a new line. Splitting with StringSplitOptions.None keeps the
            // empty string after the last one, which the final expected array includes.
            var lines = writer.ToString().Split(new[] {Environment.NewLine}, StringSplitOptions.None);
            Assert.Equal("01/02/2024 03:04:05 WARNING: hello", lines[0]);
            // Plain text is XML-escaped: & becomes &amp; and angle brackets become &lt; and &gt;.
            Assert.Equal("01/02/2024 03:04:05 WARNING: fish &amp; chips &lt;hot&gt;", lines[1]);
            Assert.Equal("01/02/2024 03:04:05 ERROR: <exception>", lines[2]);
            // The exception block runs over several lines with four-space indents, so the test
            // only checks that one line is present.
            Assert.Contains("    <message>boom</message>", lines);
            // Log(null) is written as INFO with nothing after the colon, and a dictionary is
            // written as JSON. The XML text is parsed and written back compact without its
            // declaration, and the undefined level 99 prints as UNKNOWN.
            Assert.Equal(new[]
            {
                "01/02/2024 03:04:05 INFO:", "01/02/2024 03:04:05 DEBUG: {\"a\":1,\"b\":[\"x\",\"y\"]}",
                "01/02/2024 03:04:05 UNKNOWN: <a><b /></a>", ""
            }, lines.Skip(lines.Length - 4));
        }

        [Fact]
        public void AChildReferringBackToItsParentIsLoggedWithoutTheBackReference()
        {
            var writer = new StringWriter();
            var parent = new Parent {Name = "p", Child = new Child {Name = "c"}};
            parent.Child.Parent = parent;

            new TextWriterLogger(writer, new FixedClock()).Log(parent, Level.Debug);

            // The cycle ends at the child: its Parent back-reference is left out. Child is written
            // before Name, even though Parent declares Name first.
            Assert.Equal("01/02/2024 03:04:05 DEBUG: {\"Child\":{\"Name\":\"c\"},\"Name\":\"p\"}" + Environment.NewLine, writer.ToString());
        }

        public class Parent
        {
            public string Name { get; set; }
            public Child Child { get; set; }
        }

        public class Child
        {
            public string Name { get; set; }
            public Parent Parent { get; set; }
        }

        [Fact]
        public void LoggerLogKeepsEntriesUntilClearedOrFlushed()
        {
            var log = LoggerLog.Instance;
            log.Log("debug", Level.Debug);
            log.Log("info");
            log.Log(new Exception("failed"), Level.Error);
            log.Log("fatal", Level.Fatal);

            // Log("info") with no level is flushed as INFO below.
            Assert.True(log.HasItems(Level.Fatal));
            log.Clear(Level.Debug);
            log.Clear(Level.Fatal, Level.Off);
            // After both Clear calls the debug and fatal entries are gone, and the info and error
            // entries remain.
            Assert.False(log.HasItems(Level.Fatal));

            var writer = new StringWriter();
            // FlushTo writes the remaining entries in the order they were logged and then empties
            // the buffer, as the last assertion shows.
            log.FlushTo(new TextWriterLogger(writer, new FixedClock()));

            var text = writer.ToString();
            Assert.StartsWith("01/02/2024 03:04:05 INFO: info" + Environment.NewLine + "01/02/2024 03:04:05 ERROR: <exception>", text);
            Assert.Contains("<message>failed</message>", text);
            Assert.DoesNotContain("debug", text);
            Assert.DoesNotContain("fatal", text);
            Assert.False(log.HasItems(Level.All));
        }

        /// <summary>
        /// The settings are added before SetAsDefault, so the configuration already holds them when
        /// it becomes the default.
        /// </summary>
        private class AppConfiguration : ConfigurationBase
        {
            public AppConfiguration(IEnumerable<KeyValuePair<string, string>> settings)
            {
                AddSettings(settings);
                SetAsDefault();
            }
        }

        /// <summary>
        /// A TimeMachine whose clock delegate always returns the same instant. TextWriterLogger
        /// prints it as month/day/year followed by the time.
        /// </summary>
        private class FixedClock : TimeMachine
        {
            public FixedClock() : base(() => new DateTime(2024, 1, 2, 3, 4, 5))
            {
            }
        }
    }
}
