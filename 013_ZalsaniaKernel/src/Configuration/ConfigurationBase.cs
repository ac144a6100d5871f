/*
 * Builds one merged view of settings and connection strings from the running configuration, from
 * extra named sections (secureAppSettings by default) and from external config files. Each
 * external file is read once into per-file dictionaries, and ReadAppSettings rebuilds the combined
 * caches under a lock. AppSettings and ConnectionStrings build those caches on first access, and
 * AddSettings and AddExternalConfiguration rebuild them. Keys starting with _MapPath. are
 * rewritten during the merge so that their value becomes a full file path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Configuration
{
    public class ConfigurationBase
    {
        /// <summary>
        /// A setting whose key starts with this text loses the prefix and gets MapPath(value) as
        /// its value: _MapPath.log with value app.log becomes log with the full path of app.log, or
        /// null if that file does not exist.
        /// </summary>
        public const string MapPathPrefix = "_MapPath.";

        /// <summary>
        /// Holds the settings added through AddSettings; it stays null until the first call, and
        /// every later rebuild includes it.
        /// </summary>
        private IDictionary<string, string> additionalAppSettings;

        /// <summary>
        /// Cached merged settings and connection strings; null until ReadAppSettings first runs.
        /// </summary>
        private IDictionary<string, string> appSettings;

        private ConnectionStringSettingsCollection connectionStrings;

        /// <summary>
        /// Section names that are read as extra settings both from the running configuration and
        /// from each external file.
        /// </summary>
        private readonly IList<string> additionalSections;

        /// <summary>
        /// When true, GetAppSettings returns null and the running appSettings section is left out;
        /// the appSettings of external files are still read.
        /// </summary>
        public bool ShouldExcludeAppSettings { get; set; }

        protected IList<string> AdditionalSections
        {
            get { return additionalSections; }
        }

        public ConfigurationBase() : this(null)
        {
        }

        /// <summary>
        /// Per-file settings keyed by mapped path, ignoring case, so adding the same file again
        /// replaces its earlier entry.
        /// </summary>
        private readonly IDictionary<string, IDictionary<string, string>> externalConfigSettings =
            new Dictionary<string, IDictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);

        private readonly IDictionary<string, ConnectionStringSettingsCollection> externalConnectionStrings =
            new Dictionary<string, ConnectionStringSettingsCollection>(StringComparer.InvariantCultureIgnoreCase);

        private readonly object lockObject = new object();

        public ConfigurationBase(IEnumerable<string> appSettingsSections)
        {
            // Duplicates that differ only in case are removed; if no names are given,
            // secureAppSettings is the single section, so the list is never empty.
            var distinctSections =
                (appSettingsSections ?? Enumerable.Empty<string>()).Distinct(StringComparer.OrdinalIgnoreCase)
                                                                   .ToList();

            if (!distinctSections.Any())
            {
                distinctSections.Add("secureAppSettings");
            }

            this.additionalSections = distinctSections;
        }

        public ConfigurationBase(IEnumerable<string> appSettingsSections, IEnumerable<string> externalConfigurations,
                                 bool shouldExcludeAppSettings)
            : this(appSettingsSections)
        {
            this.ShouldExcludeAppSettings = shouldExcludeAppSettings;

            // Null names are skipped and exact duplicates removed; each file is added without a
            // refresh, and the merge then runs once after the loop.
            var configurations = (externalConfigurations ?? Enumerable.Empty<string>())
                .Where(it => it != null)
                .Distinct()
                .ToList();

            // With no external files nothing is read yet; the first access to AppSettings or
            // ConnectionStrings builds the caches.
            if (!configurations.Any())
            {
                return;
            }

            foreach (var configFileName in configurations)
            {
                AddExternalConfiguration(configFileName, false);
            }

            ReadAppSettings();
        }

        public IDictionary<string, string> DefaultAppSettings
        {
            get
            {
                // The static type is NameValueCollection, so the private overload runs and returns
                // null when appSettings are excluded.
                var appSetts = ToDictionary(GetAppSettings());

                var userSetts = this.GetSecureSettings();

                // Collects the external files first, then the extra sections, then appSettings; a
                // null source becomes an empty sequence.
                var allSetts =
                    from settings in
                        this.externalConfigSettings.Values.Concat(new[] {userSetts, appSetts} )
                    from setting in (settings ?? Enumerable.Empty<KeyValuePair<string, string>>())
                    select setting;

                // Drops pairs with empty keys and rewrites _MapPath. keys before the
                // case-insensitive dictionary is built.
                return this.NormalizeSettings(allSetts).ToDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Reads each extra section from the running configuration; a section that is neither a
        /// NameValueCollection nor a Hashtable adds nothing.
        /// </summary>
        protected virtual IEnumerable<KeyValuePair<string, string>> GetSecureSettings()
        {
            return AdditionalSections.SelectMany(sectionName => ToDictionary(this.GetAdditionalSection(sectionName)));
        }

        protected virtual NameValueCollection GetAppSettings()
        {
            return this.ShouldExcludeAppSettings ? null : System.Configuration.ConfigurationManager.AppSettings;
        }

        protected virtual object GetAdditionalSection(string sectionName)
        {
            return System.Configuration.ConfigurationManager.GetSection(sectionName);
        }

        public IDictionary<string, string> AppSettings
        {
            get
            {
                if (this.appSettings == null)
                {
                    this.ReadAppSettings();
                }

                return this.appSettings;
            }
        }

        public ConnectionStringSettingsCollection ConnectionStrings
        {
            get
            {
                if (this.connectionStrings == null)
                {
                    this.ReadAppSettings();
                }

                return this.connectionStrings;
            }
        }

        protected void SetAsDefault()
        {
            // Replaces the instance behind the static ConfigurationManager, so its calls go to
            // this object from then on.
            ConfigurationManager.Configuration = this;
        }

        private static string StripPrefix(string key, string prefix)
        {
            // Removes the prefix only when the key starts with it: _MapPath.log gives log, while
            // null, empty or other keys come back unchanged.
            return (!String.IsNullOrEmpty(key) && key.StartsWith(prefix))
                       ? key.Substring(prefix.Length, key.Length - prefix.Length)
                       : key;
        }

        public void AddSettings(IEnumerable<KeyValuePair<string, string>> additionalSettings)
        {
            // Earlier added settings come first and the new ones follow; the combined set replaces
            // the stored one and the caches are rebuilt at once.
            this.additionalAppSettings =
                (this.additionalAppSettings ?? Enumerable.Empty<KeyValuePair<string, string>>())
                    .Concat(additionalSettings ?? Enumerable.Empty<KeyValuePair<string, string>>())
                    .ToDictionary(StringComparer.InvariantCultureIgnoreCase);

            this.ReadAppSettings();
        }

        public virtual String MapPath(string path)
        {
            // Returns null for a missing file, so a _MapPath. setting for that file gets a null
            // value and AddExternalConfiguration skips it.
            if (!File.Exists(path))
            {
                return null;
            }

            var retVal = Path.GetFullPath(path);
            return retVal;
        }

        public void AddExternalConfiguration(string configFileName, bool shouldRefreshSettings = true, bool shouldMapPath = true)
        {
            // With shouldMapPath false the name is used as given, without checking that the file
            // exists.
            var configPath = shouldMapPath ? MapPath(configFileName) : configFileName;

            if (String.IsNullOrEmpty(configPath))
            {
                return;
            }

            System.Configuration.Configuration config;
            try
            {
                // The file is opened by the name as passed, while its entries are keyed by
                // configPath; any exception while opening skips the file.
                config = OpenConfigurationFile(configFileName);
            }
            catch
            {
                config = null;
            }

            if (config == null)
            {
                return;
            }

            this.externalConfigSettings[configPath] = this.ReadSettings(config);
            this.externalConnectionStrings[configPath] = this.ReadConnectionStrings(config);

            // The constructor passes false so that several files can be added before one rebuild.
            if (!shouldRefreshSettings)
            {
                return;
            }

            this.ReadAppSettings();
        }

        protected virtual System.Configuration.Configuration OpenConfigurationFile(string configFileName)
        {
            var fileMap = new ExeConfigurationFileMap {ExeConfigFilename = configFileName};
            return System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
        }

        protected IDictionary<string, string> ReadSettings(System.Configuration.Configuration config)
        {
            // Reads the file's extra sections in AdditionalSections order and then its own
            // appSettings section.
            return
                AdditionalSections.SelectMany(sectionName => ReadSettings(config.GetSection(sectionName)))
                                  .Concat(ReadSettings(config.AppSettings))
                                  .ToDictionary(StringComparer.InvariantCultureIgnoreCase);
        }

        protected ConnectionStringSettingsCollection ReadConnectionStrings(System.Configuration.Configuration config)
        {
            return config.ConnectionStrings.ConnectionStrings;
        }

        /// <summary>
        /// Picks the reader by section kind: appSettings sections give their key/value elements, a
        /// DefaultSection runs its declared handler, and anything else or null gives no settings.
        /// </summary>
        protected virtual IEnumerable<KeyValuePair<string, string>> ReadSettings(ConfigurationSection section)
        {
            if (section == null)
            {
                return Enumerable.Empty<KeyValuePair<string, string>>();
            }

            var appSettingsSection = section as AppSettingsSection;
            if (appSettingsSection != null)
            {
                return ReadSettings(appSettingsSection);
            }

            var defaultSection = section as DefaultSection;

            return defaultSection == null ? Enumerable.Empty<KeyValuePair<string, string>>() : ReadSettings(defaultSection);
        }

        protected IEnumerable<KeyValuePair<string, string>> ReadSettings(DefaultSection section)
        {
            // The raw section XML is parsed without resolving external entities; XML that fails to
            // parse or has no root gives no settings.
            var document = new XmlDocument();
            document.XmlResolver = null;

            try
            {
                document.LoadXml(section.SectionInformation.GetRawXml());
                if (document.DocumentElement == null)
                {
                    return Enumerable.Empty<KeyValuePair<string, string>>();
                }
            }
            catch
            {
                return Enumerable.Empty<KeyValuePair<string, string>>();
            }

            var typeName = section.SectionInformation.Type;
            if (String.IsNullOrWhiteSpace(typeName))
            {
                return Enumerable.Empty<KeyValuePair<string, string>>();
            }

            try
            {
                // The type is looked up ignoring case and gives null rather than an exception if
                // unknown; it needs a public parameterless constructor and must implement
                // IConfigurationSectionHandler, and any failure yields no settings.
                var type = Type.GetType(typeName, false, true);
                if (type != null)
                {
                    var sectionHandler = Activator.CreateInstance(type) as IConfigurationSectionHandler;

                    return sectionHandler == null
                               ? Enumerable.Empty<KeyValuePair<string, string>>()
                               : ToDictionary(sectionHandler.Create(null, null, document.DocumentElement));
                }
            }
            catch
            {
                return Enumerable.Empty<KeyValuePair<string, string>>();
            }

            return Enumerable.Empty<KeyValuePair<string, string>>();
        }

        protected IEnumerable<KeyValuePair<string, string>> ToDictionary(Hashtable collection)
        {
            // Keys and values are both formatted with {0}, so a null value becomes an empty
            // string.
            return collection.OfType<DictionaryEntry>().ToDictionary(kv => string.Format("{0}", kv.Key), kv => string.Format("{0}", kv.Value));
        }

        protected IEnumerable<KeyValuePair<string, string>> ReadSettings(AppSettingsSection section)
        {
            return section == null ? new Dictionary<string, string>() : ReadSettings(section.Settings);
        }

        protected IDictionary<string, string> ReadSettings(KeyValueConfigurationCollection settings)
        {
            return settings.OfType<KeyValueConfigurationElement>()
                           .Select(kv => new KeyValuePair<string, string>(kv.Key, kv.Value))
                           .ToDictionary(StringComparer.InvariantCultureIgnoreCase);
        }

        private void ReadAppSettings()
        {
            lock (this.lockObject)
            {
                // DefaultAppSettings is evaluated once, and its dictionary is listed both before
                // and after the added settings.
                var systemSettings = this.DefaultAppSettings;

                this.appSettings =
                    new[] {systemSettings, this.additionalAppSettings, systemSettings}
                        .SelectMany(it => it ?? Enumerable.Empty<KeyValuePair<string, string>>())
                            .ToDictionary(StringComparer.InvariantCultureIgnoreCase);

                var connectionStrings = new ConnectionStringSettingsCollection();

                var connectionStringSource = (externalConnectionStrings.Values.Concat(new[] {GetConnectionStrings()})).ToList();

                // External connection strings are added first, then the main file's; a later entry
                // with the same name replaces the earlier one.
                foreach (var i in connectionStringSource.SelectMany(it => it.OfType<ConnectionStringSettings>()))
                {
                    if (connectionStrings[i.Name] != null)
                    {
                        connectionStrings.Remove(i.Name);
                    }

                    connectionStrings.Add(i);
                }

                this.connectionStrings = connectionStrings;
            }
        }

        protected virtual ConnectionStringSettingsCollection GetConnectionStrings()
        {
            return System.Configuration.ConfigurationManager.ConnectionStrings;
        }

        private IEnumerable<KeyValuePair<string, string>> NormalizeSettings(IEnumerable<KeyValuePair<string, string>> settings)
        {
            // Entries with a null or empty key are dropped before normalization.
            return from kv in settings
                   where !String.IsNullOrEmpty(kv.Key)
                   select NormalizeSetting(kv);
        }

        protected KeyValuePair<string, string> NormalizeSetting(KeyValuePair<string, string> kv)
        {
            if (String.IsNullOrEmpty(kv.Key))
            {
                return kv;
            }

            Func<KeyValuePair<string, string>, KeyValuePair<string, string>> cb;
            // Callbacks are applied until none matches the current key, so _MapPath._MapPath.x
            // loses both prefixes; a callback must change the key, or the loop never ends.
            while ((cb = this.GetNormalizationCallback(kv.Key)) != null)
            {
                kv = cb(kv);
            }
            return kv;
        }

        protected virtual Func<KeyValuePair<string, string>, KeyValuePair<string, string>> GetNormalizationCallback(string key)
        {
            return key.StartsWith(MapPathPrefix) ? new Func<KeyValuePair<string, string>, KeyValuePair<string, string>>(MapPath) : null;
        }

        private KeyValuePair<string, string> MapPath(KeyValuePair<string, string> kv)
        {
            // Calls the virtual public MapPath, so a derived mapping also applies to _MapPath.
            // values.
            return new KeyValuePair<string, string>(StripPrefix(kv.Key, MapPathPrefix), this.MapPath(kv.Value));
        }

        protected virtual IEnumerable<KeyValuePair<string, string>> ToDictionary(object configValue)
        {
            // Accepts a NameValueCollection or a Hashtable; anything else, including null, gives
            // no settings.
            var collection = configValue as NameValueCollection;
            if (collection != null)
            {
                return ToDictionary(collection);
            }
            var hashtable = configValue as Hashtable;

            return hashtable == null ? Enumerable.Empty<KeyValuePair<string, string>>() : ToDictionary(hashtable);
        }

        private IEnumerable<KeyValuePair<string, string>> ToDictionary(NameValueCollection collection)
        {
            // A key with several values gives one pair per value, so a with values 1 and 2 gives
            // (a, 1) and (a, 2); a null collection returns null.
            return collection == null
                       ? null
                       : collection.Cast<string>()
                                   .SelectMany(collection.GetValues, (key, value) => new KeyValuePair<string, string>(key, value));
        }
    }
}
