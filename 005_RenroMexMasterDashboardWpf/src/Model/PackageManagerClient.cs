/*
 * Checks for and applies package updates through a web-based package updater. The constructor
 * takes the version URI from its settings, or uses a built-in URI when the setting is blank or not
 * absolute. Each GetPackageState or Update call builds a new updater, whose settings rewrite the
 * version URI to HTTPS on the host's name.
 */
using Zalsania.Kernel.Extensions;
using RenroMex.PackageUpdater;
using System;
using System.Collections.Generic;

namespace RenroMex.MasterDashboard.Wpf.Model
{
    public class PackageManagerClient : IPackageManagerClient
    {
        public PackageManagerClient(Uri hostUri, IDictionary<string, string> additionalSettings)
        {
            HostUri = hostUri;
            AdditionalSettings = additionalSettings;

            var cfgVersionUri = AdditionalSettings.SafeGetValue("VersionUri");
            VersionUri = string.IsNullOrWhiteSpace(cfgVersionUri) || !Uri.IsWellFormedUriString(cfgVersionUri, UriKind.Absolute)
                ? new Uri(@"https://local.example/Services/Portal/Dashboard/10/Version.ashx?product=handle")
                : new Uri(cfgVersionUri);
        }

        public IDictionary<string, string> AdditionalSettings { get; set; }

        public Uri VersionUri { get; set; }

        public Uri HostUri { get; private set; }

        /// <summary>
        /// Every read creates a new factory, so no updater state is kept between calls.
        /// </summary>
        private IPackageUpdaterFactory PackageUpdaterFactory
        {
            get { return new WebBasedPackageUpdaterFactory(); }
        }

        private IDictionary<string, string> GetPackageUpdaterSettings()
        {
            var versionUriBuilder = new UriBuilder(VersionUri)
            {
                Scheme = Uri.UriSchemeHttps,
                Host = HostUri.Host,
                Port = VersionUri.IsDefaultPort ? -1 : VersionUri.Port,
            };

            // Only VersionUri comes from the settings; the other entries are fixed values passed
            // to the updater.
            return new Dictionary<string, string>
            {
                {"VersionUri", versionUriBuilder.Uri.AbsoluteUri},
                {"BaseUri", @"https://updates.example"},
                {"User", @"updates"},
                {"Password", @"<password>"},
                {"ShouldKeepLocalRepository", @"true"}
            };
        }

        private IPackageUpdater CreatePackageUpdater()
        {
            return PackageUpdaterFactory.CreatePackageUpdater(GetPackageUpdaterSettings());
        }

        public PackageState GetPackageState(string packageName)
        {
            return CreatePackageUpdater().GetPackageState(packageName);
        }

        public UpdateResult Update(string packageName, bool shouldRestartProgram)
        {
            return CreatePackageUpdater().Update(packageName, shouldRestartProgram);
        }
    }
}
