/*
 * Supplies the VoIP and package-manager clients for one host and creates each client lazily, so
 * repeated calls return the same instance. The parameterless constructor keeps lazies that yield
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenroMex.Crm.Accounts.Wpf.Model;
using RenroMex.Crm.Core.Wpf.Model;
using Zalsania.Kernel.Extensions;
using RenroMex.Wpf.Infrastructure.Caching;

namespace RenroMex.MasterDashboard.Wpf.Model
{
    internal class RepositoryFactory : RepositoryFactoryBase, IRepositoryFactory
    {
        private readonly Lazy<VoipClient> voipClientLazy = new Lazy<VoipClient>(() => null);
        private readonly Lazy<PackageManagerClient> packageManagerClientLazy = new Lazy<PackageManagerClient>(() => null);

        public RepositoryFactory()
            : base()
        {

        }

        /// <summary>
        /// Both lazies capture hostUri, so no client is built until it is first requested.
        /// </summary>
        public RepositoryFactory(Uri hostUri, IDictionary<string, string> additionalSettings = null)
            : base(hostUri)
        {
            voipClientLazy = new Lazy<VoipClient>(() => new VoipClient(hostUri));

            const string packageManagerPrefix = @"PackageManager.";
            var packageManagerPrefixLength = packageManagerPrefix.Length;
            // A null settings map becomes empty. StartsWith is case-sensitive, so
            // "packagemanager.X" is dropped; "PackageManager.VersionUri" becomes "VersionUri" in a
            // case-insensitive dictionary.
            var packageManagerSettings = (additionalSettings ?? new Dictionary<string, string>())
                .Where(it => it.Key.StartsWith(packageManagerPrefix))
                .Select(it => new KeyValuePair<string, string>(it.Key.Substring(packageManagerPrefixLength), it.Value))
                .ToDictionary(StringComparer.InvariantCultureIgnoreCase);

            packageManagerClientLazy = new Lazy<PackageManagerClient>(() => new PackageManagerClient(hostUri, packageManagerSettings));
        }

        public IVoipClient CreateVoipClient()
        {
            return voipClientLazy.Value;
        }

        public IPackageManagerClient CreatePackageManagerClient()
        {
            return packageManagerClientLazy.Value;
        }
    }
}
