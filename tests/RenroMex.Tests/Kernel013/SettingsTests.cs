/*
 * Tests ConfigurationBase and the setting sources built on it. ConfigurationManager.AppSettings
 * merges appSettings with the secureAppSettings section of the test assembly's App.config. A
 * ConfigurationBase can also read extra config files, take added settings, use only named
 * sections, and turn keys that start with _MapPath. into full paths. SettingReader builds one
 * dictionary from an XML description of named sources, config sections, mapped options and copied
 * options. The last test covers how WithOptions caches a source's result and which source wins
 * inside an AggregateSettingSource.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using Zalsania.Kernel.Configuration;

namespace RenroMex.Tests.Kernel013
{
    /// <summary>
    /// Reads the test assembly's own App.config (RenroMex.Tests.dll.config).
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder for the files it writes, and Dispose deletes it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "k013-settings-" + Guid.NewGuid().ToString("N"));

        public SettingsTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AppSettingsAndConnectionStringsComeFromTheAppConfig()
        {
            Assert.Equal("from appSettings", ConfigurationManager.AppSettings["k013.plain"]);
            Assert.Equal("from secureAppSettings", ConfigurationManager.AppSettings["K013.SECURE"]);
            // This key is in both sections, and the appSettings value wins.
            Assert.Equal("appSettings wins", ConfigurationManager.AppSettings["k013.shared"]);
            // LoggingTests expects the log4net database appender to use this connection string.
            Assert.Contains("Initial Catalog=Logs", ConfigurationManager.ConnectionStrings["log4net.connectionString"].ConnectionString);
        }

        [Fact]
        public void ExternalFilesAddSettingsAndConnectionStringsAndMapPaths()
        {
            var present = Path.Combine(folder, "present.txt");
            File.WriteAllText(present, "");
            var external = Path.Combine(folder, "external.config");
            // The external file declares secureAppSettings in configSections so it can hold that
            // section as well.
            File.WriteAllText(external,
                "<configuration><configSections><section name='secureAppSettings' type='System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a'/></configSections>" +
                "<appSettings><add key='k013.external' value='from file'/><add key='k013.plain' value='external loses'/>" +
                "<add key='_MapPath.k013.present' value='" + present + "'/><add key='_MapPath.k013.absent' value='" + Path.Combine(folder, "absent.txt") + "'/></appSettings>" +
                "<secureAppSettings><add key='k013.externalSecure' value='secure from file'/></secureAppSettings>" +
                "<connectionStrings><add name='k013.db' connectionString='Data Source=127.0.0.1'/></connectionStrings></configuration>");

            // The missing second file does not stop the others from being read.
            var configuration = new ConfigurationBase(null, new[] {external, Path.Combine(folder, "missing.config")}, false);
            configuration.AddSettings(new Dictionary<string, string> {{"k013.plain", "added loses"}, {"k013.added", "added"}});
            var settings = configuration.AppSettings;

            Assert.Equal("from file", settings["k013.external"]);
            Assert.Equal("secure from file", settings["k013.externalSecure"]);
            // The app config value beats both the external file and AddSettings.
            Assert.Equal("from appSettings", settings["k013.plain"]);
            Assert.Equal("added", settings["k013.added"]);
            Assert.Equal(Path.GetFullPath(present), settings["k013.present"]);
            // The _MapPath. prefix is removed from the key. A file that exists gives its full
            // path; an absent file keeps the key with a null value.
            Assert.True(settings.ContainsKey("k013.absent") && settings["k013.absent"] == null);
            Assert.False(settings.ContainsKey("_MapPath.k013.present"));
            Assert.Equal("Data Source=127.0.0.1", configuration.ConnectionStrings["k013.db"].ConnectionString);
            Assert.NotNull(configuration.ConnectionStrings["log4net.connectionString"]);
        }

        [Fact]
        public void ExcludedAppSettingsLeaveOnlyTheExtraSections()
        {
            // With true, only the named sections are read; the same name given twice in another
            // case does no harm. k013.shared now takes the secure value, and keys found only in
            // appSettings are missing.
            var settings = new ConfigurationBase(new[] {"secureAppSettings", "SECUREAPPSETTINGS"}, null, true).AppSettings;

            Assert.Equal("secureAppSettings loses", settings["k013.shared"]);
            Assert.False(settings.ContainsKey("k013.plain"));
        }

        [Fact]
        public void SettingReaderJoinsNamedConfigAndOptionSources()
        {
            var named = new Dictionary<string, ISettingSource> {{"defaults", new DictionarySettingSource(new {Port = 80, Host = "a"})}};
            var reader = new SettingReader(named);

            // "DEFAULTS" finds the source named "defaults" despite the different case. The option
            // entry maps the source's Port to ServerPort, and the source with an unknown type is
            // skipped. Copying the options lets Host "b" from the given options replace "a".
            var settings = reader.ReadSettings(
                "<settings>" +
                "  <source sourceRef='DEFAULTS'/>" +
                "  <config><section name='secureAppSettings'/></config>" +
                "  <group><options><option sourceRef='defaults'><item key='ServerPort' sourceKey='Port'/></option></options><copyOptions/></group>" +
                "  <source type='No.Such.Type, Nowhere'/>" +
                "  <copyOptions/>" +
                "</settings>",
                new Dictionary<string, object> {{"Host", "b"}});

            Assert.Equal(80, settings["Port"]);
            Assert.Equal("b", settings["Host"]);
            Assert.Equal(80, settings["ServerPort"]);
            Assert.Equal("from secureAppSettings", settings["k013.secure"]);
            Assert.Equal("appSettings wins", settings["k013.shared"]);
            // Cut-off XML gives null instead of a partly read result.
            Assert.Null(reader.ReadSettings("<settings>"));
            Assert.Null(reader.ReadSettings(new Dictionary<string, object>()));
        }

        [Fact]
        public void CachedSourcesReadOncePerOptionsAndAggregatesLetLaterSourcesWin()
        {
            var reads = 0;
            var counted = new LambdaOptionsSource(options => new Dictionary<string, object> {{"Reads", ++reads}, {"Key", "counted"}});
            var options = new Dictionary<string, object> {{"Key", "options"}};

            // WithOptions returns the same cached source when given the same options instance.
            var cached = counted.WithOptions(options);
            Assert.Same(cached, cached.WithOptions(options));
            Assert.Equal(1, cached.ReadSettings(new Dictionary<string, object>())["Reads"]);
            // The cached source read once; whatever options are passed, it returns that first
            // result.
            Assert.Equal(1, cached.ReadSettings(options)["Reads"]);
            // Other options produce a new source, which reads again and gets 2.
            Assert.Equal(2, cached.WithOptions(new Dictionary<string, object>()).ReadSettings((IDictionary<string, object>) null)["Reads"]);

            // The null source is skipped. Counted reads for the third time, and CopyOptionsSource
            // comes later, so its Key "options" replaces "counted". Keys in the merged result are
            // matched without regard to case.
            var merged = new AggregateSettingSource(new ISettingSource[] {counted, null, new CopyOptionsSource()}).ReadSettings(options);
            Assert.Equal("options", merged["KEY"]);
            Assert.Equal(3, merged["Reads"]);
        }
    }
}
