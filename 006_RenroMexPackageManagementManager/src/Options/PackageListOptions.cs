/*
 * Turns the positional words of a verb into package ids, each name optionally followed by an
 * "=version" word. Download and install share this list and add one switch each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandLine;
using RenroMex.PackageManagement.Packages;
using Zalsania.Kernel.Versioning;

using VLA = CommandLine.ValueListAttribute;
using SO = CommandLine.OptionAttribute;

namespace RenroMex.PackageManagement.ManagerApplication.Options
{
    public class PackageListOptions
    {
        [VLA(typeof(List<string>))]
        public IList<string> PackageNamesAndVersions { get; set; }

        /// <summary>
        /// Walks the words in order, consuming the next word as the version when it starts with
        /// "="; "foo =1.2 bar" gives foo at 1.2 and bar with a default Version, and a bare "=" also
        /// gives the default.
        /// </summary>
        private IList<PackageId> GetPackageIds(IList<string> args)
        {
            var packageIds = new List<PackageId>();
            // No positional values leave the list null, which yields an empty id list.
            if (args == null) return packageIds;
            for (var i = 0; i < args.Count; ++i)
            {
                var packageName = args[i];
                var versionString = "";
                if (i + 1 < args.Count)
                {
                    var next = args[i + 1];
                    if (next!=null && next.StartsWith("=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        versionString = next.Substring(1);
                        ++i;
                    }
                }

                packageIds.Add(String.IsNullOrEmpty(versionString)
                                   ? new PackageId(packageName, new Zalsania.Kernel.Versioning.Version())
                                   : new PackageId(packageName, versionString));
            }

            // Repeats are dropped as judged by PackageId's own equality, keeping first-seen order.
            return packageIds.Distinct().ToList();
        }

        /// <summary>
        /// Rebuilt from PackageNamesAndVersions on every read, so callers get a fresh list each time.
        /// </summary>
        public IList<PackageId> PackageIds
        {
            get
            {
                return GetPackageIds(PackageNamesAndVersions);
            }
        }
    }

    public class DownloadOptions:PackageListOptions
    {
        [SO('r', "replace-existing", HelpText="Replace existing package files.")]
        public Boolean ShouldReplaceExisting { get; set; }
    }

    public class InstallOptions:PackageListOptions
    {
        [SO('t', "target-directory", Required = false, HelpText="Directory where to install packages.")]
        public String TargetDirectory { get; set; }
    }
}
