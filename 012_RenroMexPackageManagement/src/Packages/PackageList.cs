/*
 * A list of package descriptions, read from and written to a package_list.xml entry inside a zip
 * archive. The entry has a Packages root holding Package elements in the same shape Package uses.
 * Loading from a file or a zip stream returns an empty list on any failure, while Parse(Stream)
 * lets XML errors through. Find filters by one predicate or by separate name and version tests,
 * and Add can replace an entry with the same id.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Ionic.Zip;
using Zalsania.Kernel.Extensions;
using Zalsania.Kernel.Versioning;
using Version = Zalsania.Kernel.Versioning.Version;

namespace RenroMex.PackageManagement.Packages
{
    public class PackageList : System.Collections.Generic.List<Package>
    {
        public PackageList()
        {
        }

        public PackageList(System.Collections.Generic.IEnumerable<Package> newPackageList)
            : base(newPackageList)
        {
        }

        public static PackageList ParseFromZipFile(string packedListFile)
        {
            try
            {
                using (var stream = File.OpenRead(packedListFile))
                {
                    return ParseFromZipFile(stream);
                }
            }
            catch
            {
                return new PackageList();
            }
        }


        /// <summary>
        /// A null filter returns the list itself rather than a copy, so later changes to the list
        /// show through.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Package> Find(Func<Package, bool> filter)
        {
            if (ReferenceEquals(filter, null))
                return this;
            return this.Where(filter);
        }

        /// <summary>
        /// Combines whichever tests are given; with both null, every package is returned.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Package> Find(Func<string, bool> packageNameFilter, Func<Version, bool> versionFilter)
        {
            Func<Package, bool> filter;
            if (!ReferenceEquals(packageNameFilter, null) && !ReferenceEquals(versionFilter, null))
                filter = it => packageNameFilter(it.Name) && versionFilter(it.Version);
            else if (!ReferenceEquals(packageNameFilter, null))
                filter = it => packageNameFilter(it.Name);
            else if (!ReferenceEquals(versionFilter, null))
                filter = it => versionFilter(it.Version);
            else
                filter = null;

            return Find(filter);
        }

        

        public static PackageList ParseFromZipFile(Stream stream)
        {
            try
            {
                PackageList res;
                // A missing list entry or malformed XML falls to the catch and gives an empty
                // list.
                using (ZipFile zip = ZipFile.Read(stream))
                {
                    var file = zip["package_list.xml"];
                    using (var reader = file.OpenReader())
                    {
                        res = Parse(reader);
                    }
                    return res;
                }
            }
            catch
            {
                return new PackageList();
            }
        }


        public static PackageList Parse(Stream stream)
        {
            var xdoc = System.Xml.Linq.XDocument.Load(stream);
            return Parse(xdoc);
        }

        static PackageList Parse(System.Xml.Linq.XContainer xdoc)
        {
            var res = new PackageList();
            // Only Package elements directly under a Packages root are taken, each parsed by
            // Package.Parse within its own element.
            res.AddRange(from it in xdoc.XPathSelectElements("/Packages/Package")
                         where !ReferenceEquals(it, null)
                         select Package.Parse(it));

            return res;
        }

        public XElement ToXElement(bool includeChecksum = true)
        {
            var root = new XElement("Packages");
            foreach (var item in this)
            {
                root.Add(item.ToXElement(includeChecksum));
            }

            return root;
        }

        /// <summary>
        /// PackageIdComparer makes a package with the same normalized name and version count as
        /// already present; AddOrReplaceRange handles it according to replaceExisting.
        /// </summary>
        public void Add(Package package, bool replaceExisting)
        {
            this.AddOrReplaceRange(new[] { package }, new PackageIdComparer(), replaceExisting);
        }

        public void Save(string outputFile)
        {
            using (var zip = new ZipFile())
            {
                // The list is saved with checksums, since ToXElement includes them by default,
                // unlike the package_info.xml entry.
                zip.AddEntry("package_list.xml", ToXElement().ToString());
                zip.Save(outputFile);
            }
        }
    }
}
