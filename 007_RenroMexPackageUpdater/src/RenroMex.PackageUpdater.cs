/*
 * Checks whether an installed package matches a required version and, when it does not, hands the
 * install to an external package-manager program run through a generated batch script. Two
 * updaters differ only in where the required version comes from: a SQL deployment table, or a web
 * address with an in-memory map as fallback. Both read the installed version from a
 * "<name>.version" file beside the entry assembly. BasePackageUpdater reads the settings, builds a
 * package manager over a local folder and a remote source, and refreshes its package list only
 * when ShouldUpdateRepository allows. Update and GetPackageState share LastUpdateDateTime, which
 * limits how often that refresh runs, and the two factories choose which updater is built.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;

using RenroMex.PackageManagement.Repositories;
using RenroMex.PackageManagement.Packages;
using RenroMex.PackageManagement.Services;

using Zalsania.Kernel.Extensions;
using Zalsania.Kernel.Versioning;

using Version = Zalsania.Kernel.Versioning.Version;

namespace RenroMex.PackageUpdater
{
    /// <summary>
    /// Update changes files on disk and may end the process; the other members only query versions,
    /// though GetPackageState and ShouldBeUpdated may still refresh the package list.
    /// </summary>
    public interface IPackageUpdater
    {
        /// <summary>
        /// When shouldRestartProgram is true the process exits right after the script starts, and
        /// the script relaunches the entry application with /updateSuccess or /updateError.
        /// </summary>
        UpdateResult Update ( string packageName, bool shouldRestartProgram );
        string RetrieveVersionInstalled ( string packageName );
        bool ShouldBeUpdated ( string packageName );
        string GetRequiredVersion ( string packageName );
        PackageState GetPackageState ( string packageName );
    }

    public interface IPackageUpdaterFactory
    {
        IPackageUpdater CreatePackageUpdater ( string connectionString, Uri repositoryUri, string repositoryUser, string repositoryPassword );
        IPackageUpdater CreatePackageUpdater ( IDictionary<string, string> settings );
    }

    public class PackagePackageUpdaterFactory : IPackageUpdaterFactory
    {
        public IPackageUpdater CreatePackageUpdater ( string connectionString, Uri repositoryUri, string repositoryUser, string repositoryPassword )
        {
            return new PackageUpdater ( connectionString, repositoryUri, repositoryUser, repositoryPassword );
        }

        public IPackageUpdater CreatePackageUpdater ( IDictionary<string, string> settings )
        {
            return new PackageUpdater ( settings );
        }
    }

    public class WebBasedPackageUpdaterFactory : IPackageUpdaterFactory
    {
        public IPackageUpdater CreatePackageUpdater ( string connectionString, Uri repositoryUri, string repositoryUser, string repositoryPassword )
        {
            // The connection string is dropped here because this updater reads its required
            // version over HTTP or from a map, not from a database.
            return new WebBasedPackageUpdater ( repositoryUri, repositoryUser, repositoryPassword );
        }

        public IPackageUpdater CreatePackageUpdater ( IDictionary<string, string> settings )
        {
            return new WebBasedPackageUpdater ( settings );
        }
    }

    internal class PackageUpdater : BasePackageUpdater
    {
        private string ConnectionString { get; set; }

        /// <summary>
        /// The settings built here have no BaseUri key, so the base constructor does not set it
        /// from them; the assignment in the body sets it after the base constructor has run.
        /// </summary>
        public PackageUpdater ( string connectionString, Uri baseUri, string user, string password ) :
            this ( new Dictionary<string, string> { { "ConnectionString", connectionString }, { "User", user }, { "Password", password } } )
        {
            BaseUri = baseUri;
        }

        public PackageUpdater ( IDictionary<string, string> settings ) :
            base ( settings )
        {
            // Settings is the case-insensitive copy made by the base constructor, so a key spelled
            // "connectionstring" is found as well.
            ConnectionString = Settings.SafeGetValue ( "ConnectionString" );
        }

        /// <summary>
        /// Returns the Version column of the newest Portal.Deployment row and does not use
        /// packageName in the query. Any failure returns null, including an empty table, where Read
        /// returns false and the column lookup throws.
        /// </summary>
        public override string GetRequiredVersion ( string packageName )
        {
            try
            {
                var connection = new SqlConnection ( ConnectionString );
                connection.Open ();
                var command = connection.CreateCommand ();

                command.CommandText = "SELECT TOP 1 [Version] FROM [Portal].[Deployment] ORDER BY [DateTime] DESC";
                var reader = command.ExecuteReader ();
                reader.Read ();
                var result = reader["Version"].ToString ();

                reader.Close ();
                connection.Close ();

                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the trimmed first line of "&lt;packageName&gt;.version" in the application
        /// directory; "1.2.3\r\n" gives "1.2.3". An empty file, a missing file or any read error
        /// gives "".
        /// </summary>
        public override string RetrieveVersionInstalled ( string packageName )
        {
            var destinationPath = GetDestinationPath ();
            string result;
            try
            {
                using ( var reader = new StreamReader ( Path.Combine ( destinationPath, String.Format ( "{0}.version", packageName ) ) ) )
                {
                    result = ( reader.ReadLine () ?? "" ).Trim ();
                }
            }
            catch
            {
                result = "";
            }

            return result;
        }
    }

    public class WebBasedPackageUpdater : BasePackageUpdater
    {
        /// <summary>
        /// Set only by the three-argument constructor; GetRequiredVersion falls back to it when
        /// VersionUri is not an absolute address.
        /// </summary>
        private IDictionary<string, string> PackageVersions { get; set; }

        public WebBasedPackageUpdater ( Uri baseUri, string user, string password ) :
            this ( new Dictionary<string, string> { { "User", user }, { "Password", password } } )
        {
            BaseUri = baseUri;
        }

        public WebBasedPackageUpdater ( IDictionary<string, string> settings ) :
            base ( settings )
        {
            // A missing or unparsable VersionUri setting leaves VersionUri null, which makes
            // GetRequiredVersion use PackageVersions.
            var value = Settings.SafeGetValue ( "VersionUri" );
            try
            {
                VersionUri = new Uri ( value );
            }
            catch
            {
                VersionUri = null;
            }
        }

        public WebBasedPackageUpdater ( IDictionary<string, string> settings, IDictionary<string, string> packageVersions ) :
            this ( settings )
        {
            PackageVersions = packageVersions;
        }

        private Uri VersionUri { get; set; }

        /// <summary>
        /// Downloads the whole response as UTF-8 and returns it untrimmed, so a body "2.0.1\n"
        /// keeps its newline. Text of 100 or more characters, like any exception, gives null.
        /// </summary>
        public override string GetRequiredVersion ( string packageName )
        {
            try
            {
                if ( VersionUri == null || !VersionUri.IsAbsoluteUri )
                {
                    return PackageVersions.SafeGetValue ( packageName );
                }

                var client = new System.Net.WebClient ();
                var data = client.DownloadData ( VersionUri );
                var value = System.Text.Encoding.UTF8.GetString ( data );
                return value.Length < 100 ? value : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same .version file rule as PackageUpdater: the trimmed first line, or "" on any
        /// error.
        /// </summary>
        public override string RetrieveVersionInstalled ( string packageName )
        {
            var destinationPath = GetDestinationPath ();
            string result;
            try
            {
                using ( var reader = new StreamReader ( Path.Combine ( destinationPath, String.Format ( "{0}.version", packageName ) ) ) )
                {
                    result = ( reader.ReadLine () ?? "" ).Trim ();
                }
            }
            catch
            {
                result = "";
            }

            return result;
        }
    }

    public abstract class BasePackageUpdater : IPackageUpdater
    {
        protected BasePackageUpdater ( IDictionary<string, string> settings )
        {
            // Settings keys are matched with InvariantCultureIgnoreCase from here on, and null
            // settings count as empty.
            Settings = ( settings ?? new Dictionary<string, string> () ).ToDictionary ( StringComparer.InvariantCultureIgnoreCase );
            var value = Settings.SafeGetValue ( "BaseUri" );
            try
            {
                // A missing or invalid BaseUri leaves null, but CreatePackageManager reads
                // BaseUri.AbsoluteUri, so BaseUri must hold an absolute address before Update or
                // GetPackageState runs.
                BaseUri = new Uri ( value );
            }
            catch
            {
                BaseUri = null;
            }

            User = Settings.SafeGetValue ( "User" );
            Password = Settings.SafeGetValue ( "Password" );
            var keepLocalValue = Settings.SafeGetValue ( "ShouldKeepLocalRepository" );
            // Decides whether the repository lives in the user's application-data folder across
            // calls or in the per-call temp directory.
            ShouldKeepLocalRepository = keepLocalValue.IsTrue ();

            var intervalValue = Settings.SafeGetValue ( "UpdateInterval" );
            TimeSpan interval;
            // Accepts TimeSpan text such as "01:30:00" (ninety minutes). Missing or unparsable
            // text gives Zero, which ShouldUpdateRepository treats as "refresh every time".
            if ( !String.IsNullOrEmpty ( intervalValue ) && TimeSpan.TryParse ( intervalValue, out interval ) )
            {
                UpdateInterval = interval;
            }
            else
            {
                UpdateInterval = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Gives the manager two named sources: "local" at
        /// "&lt;repositoryDestination&gt;\repository" and "remote" at BaseUri with the stored
        /// credentials.
        /// </summary>
        protected IPackageManager CreatePackageManager ( string repositoryDestination )
        {
            var repositoryFactory = new PackageRepositoryFactory ();
            var sourceFactory = new RemotePackageSourceFactory ();

            var repositiorySourceSettings = new Dictionary<string, IDictionary<string, string>> ( StringComparer.InvariantCultureIgnoreCase );
            repositiorySourceSettings.Add ( "local",
                new Dictionary<string, string> ( StringComparer.InvariantCultureIgnoreCase )
                    {
                        {"path", Path.Combine ( repositoryDestination, "repository" )}
                    } );

            repositiorySourceSettings.Add ( "remote",
                new Dictionary<string, string> ( StringComparer.InvariantCultureIgnoreCase )
                    {
                        {"BaseUri", BaseUri.AbsoluteUri},
                        {"User", User},
                        {"Password", Password}
                    } );

            return new PackageManager ( repositoryFactory, sourceFactory, repositiorySourceSettings );
        }

        public TimeSpan UpdateInterval { get; private set; }

        /// <summary>
        /// Starts at DateTime.MinValue, so the first Update or GetPackageState on an instance
        /// always refreshes; the value lives only in this instance.
        /// </summary>
        public DateTime LastUpdateDateTime { get; private set; }

        protected string Password { get; set; }

        protected string User { get; set; }

        protected Uri BaseUri { get; set; }

        protected IDictionary<string, string> Settings { get; private set; }

        /// <summary>
        /// Path is ApplicationData\company\PackageManagement\version, taking the company from the
        /// entry assembly attribute, or "RenroMex" when absent, and the version from the calling
        /// assembly.
        /// </summary>
        private static string GetUserAppDataPath ()
        {
            var assembly = Assembly.GetEntryAssembly ();
            var renroMexAttribute = assembly.GetCustomAttributes ( typeof ( AssemblyCompanyAttribute ), false ).OfType<AssemblyCompanyAttribute> ().FirstOrDefault ();
            var company = renroMexAttribute == null ? "RenroMex" : renroMexAttribute.Company;

            var procramDataPath = Path.Combine (
                Environment.GetFolderPath ( Environment.SpecialFolder.ApplicationData ),
                company,
                "PackageManagement",
                Assembly.GetCallingAssembly ().GetName ().Version.ToString () );

            return procramDataPath;
        }

        protected bool ShouldKeepLocalRepository { get; private set; }

        /// <summary>
        /// Without a kept repository the caller's fresh temp directory is returned, so the
        /// repository is discarded with it; otherwise the shared application-data path is reused.
        /// </summary>
        private string GetPackageManagementPath ( string temporaryDirectory )
        {
            if ( !ShouldKeepLocalRepository )
            {
                return temporaryDirectory;
            }

            return GetUserAppDataPath ();
        }

        /// <summary>
        /// A refresh is needed when any check holds. A temp repository starts empty, an interval of
        /// zero or less means every time, and a never-run refresh always counts. Example: interval
        /// 1h and last refresh 10:00 gives false at 10:30 and true at 11:01.
        /// </summary>
        private bool ShouldUpdateRepository
        {
            get
            {
                return !ShouldKeepLocalRepository ||
                       UpdateInterval <= TimeSpan.Zero ||
                       LastUpdateDateTime == DateTime.MinValue ||
                       ( DateTime.Now - LastUpdateDateTime ) > UpdateInterval;
            }
        }

        public UpdateResult Update ( string packageName, bool shouldRestartProgram )
        {
            var destinationPath = GetDestinationPath ();
            var currentVersion = RetrieveVersionInstalled ( packageName );
            var requiredVersion = GetRequiredVersion ( packageName );
            // A new temp directory is made on each call, and every early return below deletes it
            // first.
            var tempDirectory = CreateTemporaryDirectory ();
            var repositoryDestination = GetPackageManagementPath ( tempDirectory );
            // The log sits next to the application and every write reopens it in append mode, so
            // run.cmd can later append to the same file.
            var logPath = Path.Combine ( destinationPath, String.Format ( "{0}.update.log", packageName ) );
            using(var logWriter = new StreamWriter(logPath, true))
            {
                logWriter.WriteLine ( "Started update of package {0} at {1}", packageName, DateTime.Now );
            }

            string repositoryPath;
            PackageId package;
            Package packageToUpdate;
            using ( var packageManager = CreatePackageManager ( repositoryDestination ) )
            {
                // Saved before the manager is disposed because the config file and the cleanup
                // line in run.cmd need it after the using block.
                repositoryPath = packageManager.RepositoryPath;
                using(var logWriter = new StreamWriter(logPath, true))
                {
                    logWriter.WriteLine("Updating package list");
                }

                if ( ShouldUpdateRepository )
                {
                    // The timestamp is set before the refresh, so a refresh that throws still
                    // counts toward the interval.
                    LastUpdateDateTime = DateTime.Now;
                    packageManager.Update ( true );
                }

                // An empty package list after the optional refresh means nothing can be resolved.
                if ( packageManager.IsEmpty )
                {
                    using ( var logWriter = new StreamWriter ( logPath, true ) )
                    {
                        logWriter.WriteLine ( "Could not get package list" );
                    }

                    var directory = new DirectoryInfo ( tempDirectory );
                    if ( directory.Exists ) directory.Delete ( true );
                    return new UpdateResult { IsSuccess = false, Error = String.Format ( "Could not get required version for package {0}", packageName ) };
                }

                package = packageManager.FindClosestPackageId ( packageName, new Version ( requiredVersion ) );

                // No package near the required version was found.
                if ( PackageId.IsNullOrEmpty ( package ) )
                {
                    using ( var logWriter = new StreamWriter ( logPath, true ) )
                    {
                        logWriter.WriteLine ( "Could not get required version for package {0}", packageName );
                    }
                    var directory = new DirectoryInfo ( tempDirectory );
                    if ( directory.Exists ) directory.Delete ( true );
                    return new UpdateResult { IsSuccess = false, Error = String.Format ( "Could not get required version for package {0}", packageName ) };
                }

                // When the closest package's version equals the installed one, no script is
                // written and the result reports IsUpToDate.
                if ( package.Version == new Version ( currentVersion ) )
                {
                    var directory = new DirectoryInfo ( tempDirectory );
                    if ( directory.Exists ) directory.Delete ( true );
                    return new UpdateResult { IsUpToDate = true, Version = (string) package.Version };
                }

                // The full package is looked up while the manager is still open; a null result is
                // handled after the using block.
                packageToUpdate = packageManager.FindByIds ( new[] { package } ).FirstOrDefault ();
            }

            if ( packageToUpdate == null )
            {
                var directory = new DirectoryInfo ( tempDirectory );
                if ( directory.Exists ) directory.Delete ( true );

                return new UpdateResult { IsSuccess = false, Error = String.Format ( "Could not find package {0}", packageName ) };
            }

            // Formatting turns the name and version into plain text, with null becoming "", before
            // they are checked and written into the script.
            var packageNameText = String.Format ( "{0}", package.Name );
            var packageVersionText = String.Format ( "{0}", package.Version );
            // A quote, CR, LF or NUL would end the quoted argument or the line in run.cmd, so such
            // values stop the update before any script is written.
            if ( !CanBeQuotedInBatch ( packageNameText ) || !CanBeQuotedInBatch ( packageVersionText ) )
            {
                using ( var logWriter = new StreamWriter ( logPath, true ) )
                {
                    logWriter.WriteLine ( "Invalid characters in name or version of package {0}", packageName );
                }
                var directory = new DirectoryInfo ( tempDirectory );
                if ( directory.Exists ) directory.Delete ( true );

                return new UpdateResult { IsSuccess = false, Error = String.Format ( "Invalid name or version for package {0}", packageName ) };
            }

            // These binaries are copied out of the application directory so the installer runs
            // from temp and can overwrite the originals in destinationPath.
            string[] fileNames = new[]
                {
                    "RenroMex.PackageManager.exe",
                    "DotNetZip.dll",
                    "RenroMex.Kernel.dll",
                    "RenroMex.PackageManagement.dll",
                    "Zalsania.Kernel.dll",
                    "CommandLine.dll"
                };

            using ( var logWriter = new StreamWriter ( logPath, true ) )
            {
                logWriter.WriteLine ( "Copying PackageManager files to {0}", tempDirectory );
            }

            foreach ( var fileName in fileNames )
            {
                try
                {
                    // Existing copies are overwritten; the first failed copy aborts the update and
                    // reports that file name.
                    File.Copy ( Path.Combine ( destinationPath, fileName ), Path.Combine ( tempDirectory, fileName ), true );
                }
                catch ( Exception ex )
                {
                    using ( var logWriter = new StreamWriter ( logPath, true ) )
                    {
                        logWriter.WriteLine ( "Error copying {0}", fileName );
                        logWriter.WriteLine ( "Details:" );
                        logWriter.WriteLine ( ex.Message );
                    }
                    var directory = new DirectoryInfo ( tempDirectory );
                    if ( directory.Exists ) directory.Delete ( true );

                    return new UpdateResult { IsSuccess = false, IsUpToDate = false, Version = (string) package.Version, Error = String.Format ( "Error copying file {0} to {1}", fileName, tempDirectory ) };
                }
            }

            // The package manager reads the repository path, remote address and credentials from
            // this config, so it must be written before the script runs.
            // The values are XML-escaped, so a password such as "<password>" keeps the file readable.
            using ( var packageManagerProgramConfigurationFile = new StreamWriter ( Path.Combine ( tempDirectory, "RenroMex.PackageManager.exe.config" ) ) )
            {
                packageManagerProgramConfigurationFile.Write (
                    @"<?xml version=""1.0""?>

<configuration>
  <appSettings>
    <add key=""RepositoryPath"" value=""{0}"" />
    <add key=""WebRepository"" value=""{1}"" />
    <add key=""WebRepositoryUser"" value=""{2}"" />
    <add key=""WebRepositoryPassword"" value=""{3}"" />
    <add key=""ShowMessageType"" value=""1"" />
  </appSettings>
</configuration>", SecurityElement.Escape ( repositoryPath ), SecurityElement.Escape ( BaseUri.ToString () ), SecurityElement.Escape ( User ), SecurityElement.Escape ( Password ) );
            }

            // In run.cmd the install either jumps to :ERROR on a nonzero exit or to :SUCCESS; each
            // branch cleans up, may restart the application, and sets the exit code.
            using ( var batchFile = new StreamWriter ( Path.Combine ( tempDirectory, "run.cmd" ) ) )
            {
                // "-t" points the install at the application directory and the "=" prefix asks for
                // that exact version. Output goes to the same log. Only % is doubled, because the
                // values sit inside quotes where the other metacharacters are literal.
                batchFile.WriteLine ( "RenroMex.PackageManager -vvv install -t \"{0}\" \"{1}\" \"={2}\" >> \"{3}\" 2>&1 || goto :ERROR",
                    destinationPath, EscapeQuotedBatchValue ( packageNameText ), EscapeQuotedBatchValue ( packageVersionText ), logPath );

                batchFile.WriteLine ( "goto :SUCCESS" );

                // Relaunches the entry executable only if it still exists, with the application
                // directory as working directory; the empty "" is the window title that start
                // expects.
                var startCommand = String.Format ( "if exist \"{0}\" start \"\" /D\"{1}\" \"{0}\"", GetApplicationToStart (), destinationPath );

                batchFile.WriteLine ( ":ERROR" );
                batchFile.WriteLine ( "echo Failed to install >> \"{0}\"", logPath );
                // Removes the generated config, which holds the repository user and password, when
                // the install fails.
                batchFile.WriteLine ( "del \"{0}\\*.config\"", tempDirectory );
                if ( shouldRestartProgram )
                {
                    batchFile.WriteLine ( "{0} /updateError", startCommand );
                }
                batchFile.WriteLine ( "exit /B 1" );

                batchFile.WriteLine ( ":SUCCESS" );
                // echo is unquoted here, so EscapeBatchText is used: "a&b" is written as "a^&b"
                // and "50%" as "50%%".
                batchFile.WriteLine ( "echo Installed {0} ({1}) >> \"{2}\"", EscapeBatchText ( packageNameText ), EscapeBatchText ( packageVersionText ), logPath );
                if ( !ShouldKeepLocalRepository )
                {
                    // A repository in the temp directory is removed only after a successful
                    // install; a kept one stays for later calls.
                    batchFile.WriteLine ( "rmdir /S /Q \"{0}\"", repositoryPath );
                }
                // Removes the copied binaries and the config with its credentials.
                batchFile.WriteLine ( "del /F /Q \"{0}\\*.exe\" \"{0}\\*.dll\" \"{0}\\*.config\"", tempDirectory );
                if ( shouldRestartProgram )
                {
                    batchFile.WriteLine ( "{0} /updateSuccess {1}", startCommand, EscapeBatchText ( packageVersionText ) );
                }
                // A separate cmd started in the application directory removes the temp folder,
                // since this script runs from that folder as its working directory.
                batchFile.WriteLine ( "start \"\" /D\"{0}\" \"cmd\" /c rmdir /s /q \"{1}\"", destinationPath, tempDirectory );
                batchFile.WriteLine ( "exit /B 0" );
            }

            // The script runs without a window and without shell execution; the caller does not
            // wait for it to finish.
            var process = new Process {
                StartInfo = new ProcessStartInfo {
                    WorkingDirectory = tempDirectory,
                    FileName = "cmd",
                    Arguments = "/c run.cmd",
                    CreateNoWindow = true,
                    UseShellExecute = false
                }
            };

            using ( var logWriter = new StreamWriter ( logPath, true ) )
            {
                // This log line shows the plain name and version, not the escaped text written
                // into run.cmd.
                logWriter.WriteLine ( "Starting command: RenroMex.PackageManager install -t \"{0}\" {1} ={2}", destinationPath, package.Name, package.Version );
            }
            process.Start ();
            if ( shouldRestartProgram )
            {
                // Ending the process frees the application's files for the installer; when this
                // runs, the result below is never returned.
                Environment.Exit ( 0 );
            }

            // Success means only that the script was started; the install outcome is written to
            // the log.
            return new UpdateResult { IsSuccess = true, Version = (string) package.Version };
        }

        /// <summary>
        /// True when a required version was found and its text differs from the installed text as
        /// PackageState stores them.
        /// </summary>
        public bool ShouldBeUpdated ( string packageName )
        {
            var state = GetPackageState ( packageName );

            return !String.IsNullOrEmpty ( state.RequiredVersion ) && state.RequiredVersion != state.InstalledVersion;
        }

        public abstract string RetrieveVersionInstalled ( string packageName );
        public abstract string GetRequiredVersion ( string packageName );

        /// <summary>
        /// RequiredVersion in the returned state is the version of the closest package the manager
        /// finds, not the raw value GetRequiredVersion returned. This call may also refresh the
        /// package list and move LastUpdateDateTime.
        /// </summary>
        public PackageState GetPackageState ( string packageName )
        {
            var currentVersion = RetrieveVersionInstalled ( packageName );
            var requiredVersion = GetRequiredVersion ( packageName );
            var tempDirectory = CreateTemporaryDirectory ();
            var repositoryDestination = GetPackageManagementPath ( tempDirectory );
            var destinationPath = GetDestinationPath ();
            var logPath = Path.Combine ( destinationPath, String.Format ( "{0}.update.log", packageName ) );

            using ( var packageManager = CreatePackageManager ( repositoryDestination ) )
            {
                using ( var logWriter = new StreamWriter ( logPath, true ) )
                {
                    logWriter.WriteLine ( "Getting required version for package {0}", packageName );
                }

                if ( ShouldUpdateRepository )
                {
                    LastUpdateDateTime = DateTime.Now;
                    packageManager.Update ( true );
                }
                var package = packageManager.FindClosestPackageId ( packageName, new Version ( requiredVersion ) );

                if ( PackageId.IsNullOrEmpty ( package ) )
                {
                    using ( var logWriter = new StreamWriter ( logPath, true ) )
                    {
                        logWriter.WriteLine ( "Could not get required version for package {0}", packageName );
                    }
                }

                // The temp directory is deleted whether or not a package was found, before the
                // result is built.
                var directory = new DirectoryInfo ( tempDirectory );
                if ( directory.Exists ) directory.Delete ( true );
                if ( PackageId.IsNullOrEmpty ( package ) )
                {
                    // A null required version makes ShouldBeUpdated return false.
                    return new PackageState ( packageName, new Version ( currentVersion ), null );
                }
                return new PackageState ( packageName, new Version ( currentVersion ), package.Version );
            }
        }

        /// <summary>
        /// Returns the folder of the given executable path, or of the entry assembly when none is
        /// given; installs, logs and .version files all use this folder.
        /// </summary>
        protected string GetDestinationPath ( string applicationToStart = null )
        {
            if ( String.IsNullOrEmpty ( applicationToStart ) )
            {
                applicationToStart = GetApplicationToStart ();
            }
            return Path.GetDirectoryName ( applicationToStart );
        }

        private string GetApplicationToStart ()
        {
            return Assembly.GetEntryAssembly ().Location;
        }

        private static bool CanBeQuotedInBatch ( string value )
        {
            return value.IndexOfAny ( new[] { '"', '\r', '\n', '\0' } ) < 0;
        }

        /// <summary>
        /// Inside double quotes only % expansion is still active in cmd, so "1%2" becomes "1%%2".
        /// </summary>
        private static string EscapeQuotedBatchValue ( string value )
        {
            return value.Replace ( "%", "%%" );
        }

        /// <summary>
        /// Used for unquoted text: % is doubled, and a caret goes before ^ &amp; | &lt; &gt; ( ),
        /// so "a(b)" becomes "a^(b^)".
        /// </summary>
        private static string EscapeBatchText ( string value )
        {
            var builder = new System.Text.StringBuilder ();
            foreach ( var c in value )
            {
                if ( c == '%' )
                {
                    builder.Append ( "%%" );
                    continue;
                }
                if ( "^&|<>()".IndexOf ( c ) >= 0 )
                {
                    builder.Append ( '^' );
                }
                builder.Append ( c );
            }
            return builder.ToString ();
        }

        /// <summary>
        /// Path.GetTempFileName creates a zero-byte file with a unique name. That file is deleted
        /// and a directory with the same name is created in the temp path, so each call gets its
        /// own directory.
        /// </summary>
        private static string CreateTemporaryDirectory ()
        {
            var tempFile = Path.GetTempFileName ();
            File.Delete ( tempFile );
            var tempFileName = Path.GetFileName ( tempFile );
            var tempPath = Path.GetTempPath ();
            var tempDirectoryPath = Path.Combine ( tempPath, tempFileName );
            var tempDirectory = new DirectoryInfo ( tempDirectoryPath );
            if ( !tempDirectory.Exists ) tempDirectory.Create ();
            return tempDirectoryPath;
        }
    }

    /// <summary>
    /// IsSuccess is set when the script was launched. IsUpToDate with Version is set when nothing
    /// needs installing. Error explains a failure, though the copy-failure result also carries
    /// Version.
    /// </summary>
    public class UpdateResult
    {
        public bool IsSuccess { get; set; }

        public bool IsUpToDate { get; set; }

        public string Version { get; set; }

        public string Error { get; set; }
    }

    /// <summary>
    /// Versions are stored as strings through explicit conversion. A null required version means no
    /// matching package was found.
    /// </summary>
    public class PackageState
    {
        public PackageState ( string packageName, Version installedVersion, Version requiredVersion )
        {
            PackageName = packageName;
            RequiredVersion = (string) requiredVersion;
            InstalledVersion = (string) installedVersion;
        }

        public string InstalledVersion { get; private set; }
        public string PackageName { get; private set; }
        public string RequiredVersion { get; private set; }
    }
}
