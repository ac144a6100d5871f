/*
 * Static entry point that passes settings, connection strings, added settings and path mapping to
 * one shared ConfigurationBase, which the static constructor creates with default sections and
 * which SetAsDefault replaces.
 */
using System.Collections.Generic;
using System.Configuration;

namespace Zalsania.Kernel.Configuration
{
    public static class ConfigurationManager
    {
        static ConfigurationManager()
        {
            Configuration = new ConfigurationBase();
        }

        /// <summary>
        /// The setter is internal, so outside this assembly the instance changes only through
        /// SetAsDefault.
        /// </summary>
        public static ConfigurationBase Configuration { get; internal set; }

        public static void AddSettings(IEnumerable<KeyValuePair<string, string>> additionalSettings)
        {
            Configuration.AddSettings(additionalSettings);
        }

        public static ConnectionStringSettingsCollection ConnectionStrings
        {
            get
            {
                return Configuration.ConnectionStrings;
            }
        }

        public static IDictionary<string, string> AppSettings
        {
            get
            {
                return Configuration.AppSettings;
            }
        }

        public static string MapPath(string path)
        {
            return Configuration.MapPath(path);
        }
    }
}
