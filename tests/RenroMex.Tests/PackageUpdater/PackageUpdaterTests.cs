/*
 * Tests the package updaters against a package source served on 127.0.0.1. PackageSourceFixture
 * packs five packages into one repository and answers "/version" with whatever VersionText a test
 * sets. AppFolder gives each test a temp application folder with its own AppDomain, whose entry
 * assembly is an empty App.exe. AppFolder also redirects XDG_CONFIG_HOME and, when asked, PATH,
 * then restores both on Dispose. Each test passes a static job through Runner into that domain and
 * compares the strings the job returns, or, for an update, inspects the script, config and console
 * left in the temp folder that the recorded cmd ran in.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using RenroMex.PackageManagement.Packages;
using RenroMex.PackageManagement.Repositories;
using RenroMex.PackageManagement.Services;
using RenroMex.PackageUpdater;
using RenroMex.Tests.PackageManagement;
using Xunit;

namespace RenroMex.Tests.PackageUpdater
{
    /// <summary>A package source and a version text served on 127.0.0.1, like the update web site.</summary>
    public sealed class PackageSourceFixture : IDisposable
    {
        /// <summary>
        /// Serves the repository built in the constructor and is shared by every test in
        /// PackageUpdaterTests.
        /// </summary>
        private readonly PackageSource server;
        public readonly string Root = PackageUpdaterTests.NewTempDirectory();
        /// <summary>
        /// Volatile because the serving callback reads it while test code sets it through Settings.
        /// </summary>
        public volatile string VersionText;

        public PackageSourceFixture()
        {
            var local = new Dictionary<string, IDictionary<string, string>> { { "local", new Dictionary<string, string> { { "path", Path.Combine(Root, "source") } } } };
            using (var manager = new PackageManager(new PackageRepositoryFactory(), null, local))
            {
                // Flattened name/version pairs read two at a time: three tool versions for
                // choosing a version, one beta version with & and % for quoting the script, and
                // one say version with a double quote that the updater has to refuse.
                var packages = new[] { "tool", "1.0", "tool", "1.1", "tool", "2.0", "beta", "1.1-r&d%x", "say", "1.1\"x" };
                for (var i = 0; i < packages.Length; i += 2)
                {
                    var input = Path.Combine(Root, "pack" + i);
                    Directory.CreateDirectory(Path.Combine(input, "Data"));
                    Directory.CreateDirectory(Path.Combine(input, "Install"));
                    // The install script writes the package version into "<name>.version" in the
                    // destination folder, which is the same file that AppFolder.Install creates.
                    File.WriteAllText(Path.Combine(input, "Install", "run.cmd"), "echo %PKG_VERSION%> \"%PKG_DEST%\\%PKG_NAME%.version\"\r\n");
                    new XElement("Package", new XElement("Name", packages[i]), new XElement("Version", packages[i + 1])).Save(Path.Combine(input, "package_info.xml"));
                    PackageFile.PackToFile(input, input + ".zip");
                    // Each packed zip is added to the source repository without replacing, so all
                    // five packages end up in its list.
                    manager.AddPackageFile(input + ".zip", false);
                }
            }
            // Requests for "/version" get the current VersionText. Every other path gets null from
            // the callback and so falls through to the repository files.
            server = new PackageSource(Path.Combine(Root, "source"), path => path == "/version" ? Encoding.UTF8.GetBytes(VersionText) : null);
        }

        public string BaseUri => server.BaseUri;

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// The updater reads and writes beside the entry assembly, which a test host does not have under Mono:
    /// each test runs the updater in its own AppDomain whose entry assembly is an empty App.exe in a temp folder.
    /// </summary>
    public sealed class AppFolder : IDisposable
    {
        public readonly string Root = PackageUpdaterTests.NewTempDirectory();
        public string Dir { get { return Path.Combine(Root, "app"); } }
        /// <summary>
        /// Captured before the constructor or FakeCmd changes the variable, so that Dispose can
        /// restore it.
        /// </summary>
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string oldPath = Environment.GetEnvironmentVariable("PATH");
        private readonly AppDomain domain;

        public AppFolder(bool withConsole)
        {
            Directory.CreateDirectory(Dir);
            var name = new AssemblyName("App" + Guid.NewGuid().ToString("N"));
            // The assembly is built only to be saved as App.exe: its single method, Main, returns
            // at once.
            var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, Dir);
            var type = assembly.DefineDynamicModule(name.Name, "App.exe").DefineType("Program", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
            var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            assembly.SetEntryPoint(main, PEFileKinds.ConsoleApplication);
            assembly.Save("App.exe");
            // The application folder ships the console and every library the build puts beside it.
            if (withConsole)
                foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe")))
                    File.Copy(file, Path.Combine(Dir, Path.GetFileName(file)));
            // The kept local repository goes under ApplicationData, which Mono takes from XDG_CONFIG_HOME.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            // ApplicationBase stays the test output folder, so the new domain can load the test
            // and updater assemblies.
            domain = AppDomain.CreateDomain(name.Name, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            // Running App.exe makes it the entry assembly of the new domain, so the updater code
            // later run in that domain reads and writes in Dir.
            domain.ExecuteAssembly(Path.Combine(Dir, "App.exe"));
        }

        public void Install(string packageName, string version)
        {
            // Writes the version file in the same form the packages' run.cmd produces, with the
            // version followed by CRLF.
            File.WriteAllText(Path.Combine(Dir, packageName + ".version"), version + "\r\n");
        }

        /// <summary>Puts a stand-in `cmd` first on PATH that only records its folder and arguments.</summary>
        public string FakeCmd()
        {
            var bin = Directory.CreateDirectory(Path.Combine(Root, "bin")).FullName;
            var record = Path.Combine(Root, "cmd.txt");
            File.WriteAllText(Path.Combine(bin, "cmd"), "#!/bin/sh\n{ pwd; echo \"$@\"; } > \"" + record + ".tmp\" && mv \"" + record + ".tmp\" \"" + record + "\"\n");
            Process.Start("chmod", "+x \"" + Path.Combine(bin, "cmd") + "\"").WaitForExit();
            // Putting bin first on PATH makes the updater start this script when it runs cmd.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + oldPath);
            return record;
        }

        public string[] Run(Func<Dictionary<string, string>, string, string[]> job, Dictionary<string, string> settings, string packageName)
        {
            // Runner derives from MarshalByRefObject, so this is a proxy and the job runs inside
            // the App.exe domain, with the delegate and settings passed across.
            var runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
            return runner.Run(job, settings, packageName);
        }

        public void Dispose()
        {
            // The domain is unloaded before the environment is restored and the folder deleted.
            AppDomain.Unload(domain);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            Environment.SetEnvironmentVariable("PATH", oldPath);
            Directory.Delete(Root, true);
        }
    }

    public class Runner : MarshalByRefObject
    {
        public string[] Run(Func<Dictionary<string, string>, string, string[]> job, Dictionary<string, string> settings, string packageName)
        {
            return job(settings, packageName);
        }
    }

    public class PackageUpdaterTests : IClassFixture<PackageSourceFixture>
    {
        private readonly PackageSourceFixture source;

        public PackageUpdaterTests(PackageSourceFixture source)
        {
            this.source = source;
        }

        public static string NewTempDirectory()
        {
            // A new GUID folder under the system temp path, so parallel tests and fixtures never
            // share a folder.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "upd-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>The settings as 005's PackageManagerClient builds them, pointed at the local source.</summary>
        private Dictionary<string, string> Settings(string versionText)
        {
            // The served version answer changes with the settings, because the fixture reads
            // VersionText on each "/version" request.
            source.VersionText = versionText;
            return new Dictionary<string, string>
            {
                {"VersionUri", source.BaseUri + "version"},
                {"BaseUri", source.BaseUri},
                {"User", "updates"},
                {"Password", "<password>"},
                {"ShouldKeepLocalRepository", "true"}
            };
        }

        /// <summary>
        /// Returns installed version, required version, the update decision, the raw
        /// required-version answer and the installed version read back, in that order.
        /// </summary>
        private static string[] WebState(Dictionary<string, string> settings, string name)
        {
            var updater = new WebBasedPackageUpdaterFactory().CreatePackageUpdater(settings);
            var state = updater.GetPackageState(name);
            return new[] { state.InstalledVersion, state.RequiredVersion, updater.ShouldBeUpdated(name).ToString(), updater.GetRequiredVersion(name), updater.RetrieveVersionInstalled(name) };
        }

        [Theory]
        [InlineData("tool", "1.1", "1.1", false)]
        [InlineData("tool", "0.9", "1.1", true)]
        [InlineData("absent", "1.1", null, false)]
        public void WebUpdaterReportsPackageState(string name, string installed, string required, bool shouldUpdate)
        {
            using (var app = new AppFolder(false))
            {
                app.Install(name, installed);
                var result = app.Run(WebState, Settings("1.1"), name);
                Assert.Equal(new[] { installed, required, shouldUpdate.ToString(), "1.1", installed }, result);
                // ShouldKeepLocalRepository keeps exactly one package_list.zip under the
                // redirected config folder.
                Assert.Single(Directory.GetFiles(Path.Combine(app.Root, "config", "RenroMex", "PackageManagement"), "package_list.zip", SearchOption.AllDirectories));
            }
        }

        /// <summary>The source holds tool 1.0, 1.1 and 2.0: the highest version within the required one wins,
        /// else the highest below it; an answer of 100 characters or more counts as none, so the latest is taken.
        /// Versions are compared in their normal form ("1.0" is "1").</summary>
        [Theory]
        [InlineData("1", "1.1", "1.1", false)]
        [InlineData("1.5", "1.0", "1.1", true)]
        [InlineData("0.5", "1.1", null, false)]
        [InlineData("2.0\r\n", "2.0", "2", false)]
        [InlineData("", "2.0", "2", false)]
        [InlineData("1.0                                                                                                  ", "1.1", "2", true)]
        public void RequiredVersionPicksClosestAvailablePackage(string versionText, string installed, string required, bool shouldUpdate)
        {
            using (var app = new AppFolder(false))
            {
                app.Install("tool", installed);
                var result = app.Run(WebState, Settings(versionText), "tool");
                // The installed version is compared in normal form, so "1.0" matches "1"; only the
                // first three results are checked.
                Assert.Equal(new[] { new Zalsania.Kernel.Versioning.Version(installed).ToString(), required, shouldUpdate.ToString() }, result.Take(3));
            }
        }

        [Fact]
        public void SqlUpdaterFallsBackToLatestPackageWhenServerIsUnreachable()
        {
            using (var app = new AppFolder(false))
            {
                app.Install("tool", "1.1");
                var settings = Settings("1.0");
                // The connection string targets a free local port with a one-second timeout, so
                // the SQL lookup fails quickly and GetRequiredVersion gives null, while the
                // package state falls back to the latest version, 2, and installed 1.1 needs an
                // update.
                settings["ConnectionString"] = "Data Source=127.0.0.1," + PackageSource.FreePort() + ";Initial Catalog=Portal;User ID=u;Password=p;Connect Timeout=1";
                var result = app.Run((s, name) =>
                {
                    var updater = new PackagePackageUpdaterFactory().CreatePackageUpdater(s);
                    var state = updater.GetPackageState(name);
                    return new[] { updater.GetRequiredVersion(name), state.RequiredVersion, updater.ShouldBeUpdated(name).ToString() };
                }, settings, "tool");
                Assert.Equal(new[] { null, "2", "True" }, result);
            }
        }

        private static string[] Update(Dictionary<string, string> settings, string name)
        {
            // The update result gives success, version and error as strings.
            var result = new WebBasedPackageUpdaterFactory().CreatePackageUpdater(settings).Update(name, false);
            return new[] { result.IsSuccess.ToString(), result.Version, result.Error };
        }

        /// <summary>Package names are always plain ([a-z0-9.-]); versions may hold any character but a quote or line break,
        /// so the script doubles % inside quotes and also escapes &amp; ( ) outside them.</summary>
        [Fact]
        public void UpdateWritesConsoleConfigAndScriptAndStartsItThroughCmd()
        {
            using (var app = new AppFolder(true))
            {
                app.Install("beta", "1.0");
                var record = app.FakeCmd();
                // The update succeeds with no error once it has started the script; the cmd
                // process runs on its own.
                Assert.Equal(new[] { "True", "1.1-r&d%x", null }, app.Run(Update, Settings("1.1-r&d%x"), "beta"));
                // Waits up to 100 × 100 ms, ten seconds, for the script to finish writing the
                // record.
                for (var i = 0; i < 100 && !File.Exists(record); i++) Thread.Sleep(100);
                var started = File.ReadAllLines(record);
                // The first recorded line is the working folder cmd was started in, which is the
                // temp folder holding run.cmd and the console config.
                var temp = started[0];
                try
                {
                    Assert.Equal("/c run.cmd", started[1]);
                    var log = Path.Combine(app.Dir, "beta.update.log");
                    var script = File.ReadAllLines(Path.Combine(temp, "run.cmd"));
                    // Inside the quotes, the % in the version is doubled to %%, while the & stays
                    // as it is.
                    Assert.Equal("RenroMex.PackageManager -vvv install -t \"" + app.Dir + "\" \"beta\" \"=1.1-r&d%%x\" >> \"" + log + "\" 2>&1 || goto :ERROR", script[0]);
                    // Outside quotes, the echo line escapes & as ^& in addition to doubling %.
                    Assert.Contains("echo Installed beta (1.1-r^&d%%x) >> \"" + log + "\"", script);
                    Assert.DoesNotContain(script, l => l.Contains("/update"));

                    // Reads the appSettings add elements of the written config into a key/value
                    // dictionary.
                    var config = XDocument.Load(Path.Combine(temp, "RenroMex.PackageManager.exe.config")).Descendants("add")
                        .ToDictionary(e => (string)e.Attribute("key"), e => (string)e.Attribute("value"));
                    Assert.Equal(new[] { source.BaseUri, "updates", "<password>", "1" }, new[] { config["WebRepository"], config["WebRepositoryUser"], config["WebRepositoryPassword"], config["ShowMessageType"] });

                    // The copied console runs from the temp folder with that config and fetches the package.
                    var console = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(temp, "RenroMex.PackageManager.exe") + "\" download beta =1.1-r&d%x")
                        { WorkingDirectory = temp, UseShellExecute = false, RedirectStandardOutput = true });
                    var output = console.StandardOutput.ReadToEnd();
                    console.WaitForExit();
                    // The console output is passed as the failure message of both assertions.
                    Assert.True(console.ExitCode == 0, output);
                    Assert.True(File.Exists(Path.Combine(config["RepositoryPath"], "packages", "beta_1.1-r&d%x.zip")), output);
                }
                finally
                {
                    // The temp folder lies outside app.Root, so AppFolder.Dispose would not delete
                    // it.
                    Directory.Delete(temp, true);
                }
            }
        }

        [Fact]
        public void UpdateRefusesVersionsThatCannotBeQuotedInTheScript()
        {
            using (var app = new AppFolder(false))
            {
                app.Install("say", "1.0");
                // The fixture's say version contains a double quote, which the script cannot
                // quote, so Update fails without a version and names the package in its error.
                Assert.Equal(new[] { "False", null, "Invalid name or version for package say" }, app.Run(Update, Settings("1.1\"x"), "say"));
            }
        }
    }
}
