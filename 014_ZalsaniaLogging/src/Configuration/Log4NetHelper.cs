/*
 * Builds the log4net configuration at startup: it loads an XML config file named by the
 * "log4net.config" setting, rewrites the connection string of every ADO.NET appender in it, and
 * passes the resulting element to XmlConfigurator. The parameterless entry point collects the
 * settings and the "log4net.connectionString" entry from the kernel ConfigurationManager, then
 * calls the two-argument entry point. That method creates a helper instance holding both inputs,
 * which ReadXmlConfiguration and GetConnectionString then read. The database target starts from
 * the default connection string, and the log4net.Server, log4net.Database, log4net.Username and
 * log4net.Password settings each override one part of it.
 */
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System;
using System.Collections.Generic;
using Zalsania.Kernel.Configuration;
using Zalsania.Kernel.Extensions;
using Zalsania.Kernel.Logging;
using log4net;
using log4net.Config;
using log4net.Appender;

namespace Zalsania.Logging.Configuration
{
    /// <summary>
    /// Log4net helper methods.
    /// </summary>
    public class Log4NetHelper
    {
        /// <summary>
        /// Base connection string that the log4net.* settings override part by part; it may be
        /// null, in which case an empty builder is used.
        /// </summary>
        private string DefaultConnectionString { get; set; }

        /// <summary>
        /// Every setting is read through this dictionary, so key case-sensitivity depends on the
        /// comparer of the dictionary passed in.
        /// </summary>
        private IDictionary<string, string> AppSettings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Log4NetHelper" /> class.
        /// </summary>
        /// <param name="defaultConnectionString">The default connection string.</param>
        /// <param name="appSettings">The application settings.</param>
        public Log4NetHelper(string defaultConnectionString, IDictionary<string, string> appSettings)
        {
            DefaultConnectionString = defaultConnectionString;
            AppSettings = appSettings;
        }

        private static IExceptionLogger Logger => LoggerLog.Instance;

        /// <summary>
        /// Reads the XML configuration.
        /// </summary>
        private XmlElement ReadXmlConfiguration()
        {
            try
            {
                // The configured path goes through MapPath first; an empty result means no config
                // file, and null is returned before any file access.
                var path = ConfigurationManager.MapPath(ReadSetting("log4net.config"));

                if (string.IsNullOrEmpty(path))
                    return null;

                var xmlDoc = new XmlDocument();

                // A relative path is resolved against the entry assembly's directory, not the
                // working directory; if no location is available the path stays relative.
                if (!Path.IsPathRooted(path))
                {
                    var location = Assembly.GetEntryAssembly().Location;

                    if (!string.IsNullOrWhiteSpace(location))
                    {
                        var baseDir = Path.GetDirectoryName(location);

                        if (!string.IsNullOrEmpty(baseDir))
                        {
                            path = Path.Combine(baseDir, path);
                        }
                    }
                }

                xmlDoc.Load(path);

                // The connection string is injected into the in-memory document before its root is
                // returned, so log4net sees the rewritten appenders while the file on disk is left
                // unchanged.
                SetConnectionString(xmlDoc, GetConnectionString());

                return xmlDoc.DocumentElement;
            }
            catch (Exception exception)
            {
                // Any failure while mapping, loading or rewriting is logged and yields null
                // instead of propagating to startup code.
                Logger.Log(exception, Level.All);
                return null;
            }
        }

        /// <summary>
        /// Passes string.Empty as the fallback, which is why callers test results with
        /// IsNullOrWhiteSpace.
        /// </summary>
        private string ReadSetting(string key) => AppSettings.SafeGetValue(key, string.Empty);

        private string GetConnectionString()
        {
            var defaultConnectionString = DefaultConnectionString;

            // Example: default "Data Source=A;Initial Catalog=B" with log4net.Database set to
            // "Logs" gives "Data Source=A;Initial Catalog=Logs"; blank or whitespace settings
            // leave that part of the string untouched.
            var sqlBuilder = defaultConnectionString != null
                ? new SqlConnectionStringBuilder(defaultConnectionString)
                : new SqlConnectionStringBuilder();

            var logServer = ReadSetting("log4net.Server");
            if (!string.IsNullOrWhiteSpace(logServer))
                sqlBuilder.DataSource = logServer;

            var logDatabase = ReadSetting("log4net.Database");
            if (!string.IsNullOrWhiteSpace(logDatabase))
                sqlBuilder.InitialCatalog = logDatabase;

            var logUsername = ReadSetting("log4net.Username");
            if (!string.IsNullOrWhiteSpace(logUsername))
                sqlBuilder.UserID = logUsername;

            var logPassword = ReadSetting("log4net.Password");
            // NOTE: If the log4net user account is the same as the Kernel user account,
            //       You don't need to override the password.
            if (!string.IsNullOrWhiteSpace(logPassword))
                sqlBuilder.Password = logPassword;

            defaultConnectionString = sqlBuilder.ConnectionString;

            return defaultConnectionString;
        }

        private void SetConnectionString(XmlDocument xmlDoc, string connectionString)
        {
            // An empty string, for example from a null default with no overrides, leaves the
            // appenders as written in the file.
            if (string.IsNullOrEmpty(connectionString) || xmlDoc == null)
                return;

            var adoNetAppenderType = typeof(AdoNetAppender);
            var testTypeNames = new[]
            {
                adoNetAppenderType.AssemblyQualifiedName,
                adoNetAppenderType.FullName,
                adoNetAppenderType.Name,
            };

            // Selects "appender" elements at any depth whose type attribute names AdoNetAppender.
            var adoNetAppenderConfigurationNodes = xmlDoc.GetElementsByTagName("appender")
                                                         .OfType<XmlElement>()
                                                         .Where(it =>
                                                              {
                                                                  var typeName = it.GetAttribute("type");

                                                                  if (string.IsNullOrWhiteSpace(typeName))
                                                                      return false;

                                                                  try
                                                                  {
                                                                      // Resolution ignores case and does not throw; a
                                                                      // resolved subclass of AdoNetAppender is not equal
                                                                      // to it, so that appender is not matched.
                                                                      var type = Type.GetType(typeName, false, true);

                                                                      if (type != null)
                                                                          return type == adoNetAppenderType;

                                                                      // If the name does not resolve, for example
                                                                      // "log4net.Appender.AdoNetAppender" without an
                                                                      // assembly name, it is compared case-insensitively
                                                                      // with the assembly-qualified, full and short type
                                                                      // names.
                                                                      return testTypeNames.Contains(typeName,
                                                                                                    StringComparer
                                                                                                        .InvariantCultureIgnoreCase);
                                                                  }
                                                                  catch (Exception exception)
                                                                  {
                                                                      // A type name that makes resolution throw is logged
                                                                      // at Info level, and that appender is skipped.
                                                                      Logger.Log(exception,
                                                                                 Level.Info);
                                                                      return false;
                                                                  }
                                                              });

            foreach (var adoNetAppenderNode in adoNetAppenderConfigurationNodes)
            {
                // Takes the first connectionString element anywhere under the appender.
                var connectionStringNode = adoNetAppenderNode.GetElementsByTagName("connectionString").OfType<XmlElement>().FirstOrDefault();
                if (connectionStringNode == null)
                {
                    // An appender with no connectionString element gets one appended, so every
                    // matched appender ends up with the computed value.
                    connectionStringNode = xmlDoc.CreateNode(XmlNodeType.Element, "connectionString", null) as XmlElement;

                    if (connectionStringNode != null)
                        adoNetAppenderNode.AppendChild(connectionStringNode);
                }

                // An existing value attribute is overwritten.
                if (connectionStringNode != null)
                    connectionStringNode.SetAttribute("value", connectionString);
            }
        }

        /// <summary>
        /// Initializes the log4net configuration.
        /// </summary>
        /// <param name="defaultConnectionString">The default database connection string.</param>
        /// <param name="appSettings">The application settings dictionary.</param>
        public static void InitializeLog4Net(string defaultConnectionString, IDictionary<string, string> appSettings)
        {
            // The instance only carries the two inputs for ReadXmlConfiguration and
            // GetConnectionString.
            var log4NetConfiguration = new Log4NetHelper(defaultConnectionString, appSettings);

            // Creation of XML configurator
            var xmlConfiguration = log4NetConfiguration.ReadXmlConfiguration();

            // Configure the LO4NET using the xmlConfiguration already created...
            XmlConfigurator.Configure(xmlConfiguration);

            // Configure logger context
            GlobalContext.Properties["Context"] = appSettings.SafeGetValue<string, string>("log4net.Context", string.Empty);
        }

        /// <summary>
        /// Initializes the log4net configuration.
        /// </summary>
        public static void InitializeLog4Net()
        {
            // Both values are read again from ConfigurationManager on each call.
            InitializeLog4Net(ConnectionString, Settings);
        }

        private static IDictionary<string, string> Settings
        {
            get
            {
                // The "log4net.config" value is mapped here, before it is merged into the
                // settings.
                var log4netConfigurationFile =
                    ConfigurationManager.MapPath(ConfigurationManager.AppSettings.SafeGetValue("log4net.config",
                                                                                             string.Empty));

                // A null AppSettings is treated as empty; the appended pair carries the mapped
                // path, and the result ignores key case.
                var settings = (ConfigurationManager.AppSettings ?? Enumerable.Empty<KeyValuePair<string, string>>())
                    .Concat(new[]
                                {
                                    new KeyValuePair<string, string>("log4net.config", log4netConfigurationFile)
                                })
                    .ToDictionary(StringComparer.InvariantCultureIgnoreCase);

                return settings;
            }
        }

        private static string ConnectionString
        {
            get
            {
                try
                {
                    // Returns null when the entry is missing or the lookup throws, so
                    // GetConnectionString then starts from an empty builder.
                    var connectionStringSettings = ConfigurationManager.ConnectionStrings["log4net.connectionString"];
                    return connectionStringSettings == null ? null : connectionStringSettings.ConnectionString;
                }
                catch (Exception exception)
                {
                    Logger.Log(exception, Level.Info);
                    return null;
                }
            }
        }
    }
}
