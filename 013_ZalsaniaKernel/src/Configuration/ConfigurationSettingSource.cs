/*
 * Exposes the application configuration as a setting source: each read builds a new
 * ConfigurationBase from the stored sections, external files and exclusion flag, then copies its
 * AppSettings into a fresh case-insensitive dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Configuration
{
    public class ConfigurationSettingSource : BaseSettingSource
    {
        private bool ShouldExcludeAppSettings { get; set; }

        private IList<string> AppSettingsSections { get; set; }

        private IList<string> ExternalConfigurations { get; set; }

        public ConfigurationSettingSource() : this(null, null, false)
        {
        }

        public ConfigurationSettingSource(IEnumerable<string> appSettingsSections, IEnumerable<string> externalConfigurations, bool shouldExcludeAppSettings)
        {
            // Null lists become empty; an empty section list makes ConfigurationBase fall back to
            // secureAppSettings.
            this.AppSettingsSections = (appSettingsSections ?? Enumerable.Empty<string>()).ToList();
            this.ExternalConfigurations = (externalConfigurations ?? Enumerable.Empty<string>()).ToList();
            this.ShouldExcludeAppSettings = shouldExcludeAppSettings;
        }

        public override IDictionary<string, object> ReadSettings(IDictionary<string, object> options)
        {
            // The options are unused, and because no ConfigurationBase is kept between reads, the
            // files are opened again on every call.
            var configuration = new ConfigurationBase(this.AppSettingsSections,
                                                      this.ExternalConfigurations,
                                                      this.ShouldExcludeAppSettings);

            return CreateDictionary().Merge(configuration.AppSettings);
        }
    }
}
