/*
 * Keeps a local package store: an index archive, package_list.zip, plus a packages folder of
 * archives, both under RepositoryPath. Setting RepositoryPath derives the two paths and calls
 * Load, which recreates a scratch temp directory and reads the index into memory. Reads and writes
 * of the in-memory list are taken under one lock, and changes are saved to the index file straight
 * away. FindRemotePackages picks the listed packages whose local archive is missing or differs,
 * and Dispose removes the scratch directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RenroMex.Kernel.Differences;
using RenroMex.PackageManagement.Packages;
using RenroMex.PackageManagement.Packages.Exceptions;

namespace RenroMex.PackageManagement.Repositories
{
    public class PackageRepository : IPackageRepository, IDisposable
    {
        private readonly object lockObj = new object();
        private string repositoryPath;

        public PackageRepository(string repositoryPath)
            : this()
        {
            // Assigning the property rather than the field runs the setter, which derives the
            // paths and loads the index.
            RepositoryPath = repositoryPath;
        }

        public PackageRepository()
        {
            // Without a repository path the list stays empty, and ListFilePath and
            // PackagesDirectory stay null until RepositoryPath is set.
            PackageList = new PackageList();
        }

        public bool IsEmpty 
        {
            get
            {
                var result = false;
                lock (lockObj)
                {
                    // A null list counts as empty, as does a list with no entries.
                    result = PackageList == null || !PackageList.Any();
                }
                return result;
            }
        }

        private PackageList PackageList { get; set; }

        public string ListFilePath { get; private set; }

        public string PackagesDirectory { get; private set; }

        public string RepositoryPath
        {
            get
            {
                return repositoryPath;
            }
            set
            {
                // Assigning the same path again does nothing, so the index is not reloaded from
                // disk.
                if (repositoryPath == value)
                {
                    return;
                }

                repositoryPath = value;
                ListFilePath = Path.Combine(RepositoryPath, "package_list.zip");
                PackagesDirectory = Path.Combine(RepositoryPath, "packages");

                lock (lockObj)
                {
                    Load();
                }
            }
        }
	
        /// <summary>
        /// Scratch directory created by Load and deleted by Dispose; nothing in this class writes
        /// into it.
        /// </summary>
        private string TemporaryPath { get; set; }

        public void Dispose()
        {
            if (string.IsNullOrEmpty(TemporaryPath))
            {
                return;
            }
            var directory = new DirectoryInfo(TemporaryPath);
            if (directory.Exists)
            {
                directory.Delete(true);
            }
        }

        public void AddPackageFile(string inputFile, bool replaceExisting)
        {
            // FileMode.Open requires the file to exist already.
            using (var stream = new FileStream(inputFile, FileMode.Open))
            {
                AddPackageFile(stream, replaceExisting);
            }
        }

        public void AddPackageFile(Stream stream, bool replaceExisting)
        {
            lock (lockObj)
            {
                // Parsing reads from the stream, so the stream must be seekable for the rewind
                // before copying.
                var package = Package.ParseFromZipFile(stream);
                if (PackageId.IsNullOrEmpty(package.Id))
                {
                    return;
                }
                var existingPackage = FindById(package.Id);

                // A known id is kept unless replaceExisting is set, and nothing is written in that
                // case.
                if (existingPackage != null && !replaceExisting)
                {
                    return;
                }

                PackageList.Add(package, true);
                // The index is saved before the archive is copied into the packages folder.
                PackageList.Save(ListFilePath);

                var fullPath = CombineWithinBase(PackagesDirectory, package.FileName);
                // Rewinds past what parsing read, so the whole archive is copied.
                stream.Position = 0;
                using (var fileStream = new FileStream(fullPath, FileMode.Create))
                {
                    stream.CopyTo(fileStream);
                }
            }
        }

        public Difference<Package> UpdatePackageList(IList<Package> newPackageList, bool removeOutdatedPackages = false)
        {
            try
            {
                lock (lockObj)
                {
                    // A null list means no change and yields an empty difference.
                    if (newPackageList == null)
                    {
                        return new Difference<Package>();
                    }

                    // The comparer decides which entries of the old and new lists count as the
                    // same package.
                    var diff = Difference<Package>.Calculate(PackageList, newPackageList, new PackageIdComparer());
                    // When nothing differs, the index file on disk is left untouched.
                    if (diff.IsNullOrEmpty())
                    {
                        return diff;
                    }

                    PackageList = new PackageList(newPackageList);
                    PackageList.Save(ListFilePath);

                    // Only archives of packages in ToDelete are removed, and only if the file
                    // exists; the query first maps each package to its path.
                    if (removeOutdatedPackages && diff.ToDelete != null)
                    {
                        foreach (var packageFile in 
                            from package in diff.ToDelete 
                            select GetPackageFullPath(package) into packageFile 
                            where File.Exists(packageFile) 
                            select packageFile)
                        {
                            File.Delete(packageFile);
                        }
                    }

                    return diff;
                }
            }
            catch
            {
                // Any exception, including a path rejected by GetPackageFullPath, yields an empty
                // difference.
                return new Difference<Package>();
            }
        }

        public IList<Package> Find(Func<Package, bool> filter)
        {
            lock (lockObj)
            {
                // ToList inside the lock gives the caller a snapshot that later changes cannot
                // alter.
                return PackageList.Find(filter).ToList();
            }
        }

        public IList<Package> FindByIds(IEnumerable<PackageId> packageIds)
        {
            if (packageIds == null)
            {
                return new List<Package>();
            }

            lock (lockObj)
            {
                // Results follow the order of the distinct ids, and an id with no entry produces
                // nothing.
                return (from id in packageIds.Distinct()
                        join package in PackageList
                            on id equals package.Id
                        where package != null && !PackageId.IsNullOrEmpty(package.Id)
                        select package).ToList();
            }
        }

        public IEnumerable<Package> FindRemotePackages(IEnumerable<PackageId> packageIds)
        {
            // Null and empty ids are dropped after removing duplicates. A null packageIds throws
            // here rather than returning an empty result.
            var ids = packageIds.Distinct().Where(it => !PackageId.IsNullOrEmpty(it)).ToList();
            var packages = FindByIds(ids);

            var packageIds1 = packages.Select(it => it.Id).ToList();
            // Example: for ids A, B and C with only A and C listed, B is left over and thrown as
            // not found before any file is read.
            var notFoundIds = ids.Except(packageIds1).ToList();
            if (notFoundIds.Any())
            {
                throw new PackagesNotFoundException(new List<PackageId>(notFoundIds));
            }

            // Each package file is parsed here; a missing local file parses as an empty Package,
            // whose id differs, so it counts as needing fetching.
            return (from package in packages
                    let packageFullPath = GetPackageFullPath(package)
                    select new { package, packageFullPath } into tmp
                    select new { tmp.package, ParsedPackage = Package.ParseFromZipFile(tmp.packageFullPath) } into tmp
                    where tmp.ParsedPackage.Id != tmp.package.Id || tmp.ParsedPackage.Checksum != tmp.package.Checksum
                    select tmp.package).ToList();
        }

        public IEnumerable<PackageFile> Unpack(IEnumerable<PackageId> packageIds, string unpackedPackagesPath)
        {
            if (packageIds == null)
            {
                return null;
            }

            // Ids are cleaned as in FindRemotePackages, but unknown ids are skipped without an
            // error.
            var ids = packageIds.Distinct().Where(it => !PackageId.IsNullOrEmpty(it)).ToList();
            var packages = FindByIds(ids);
            // The query is deferred: PackageFile objects and path checks are created only when the
            // caller enumerates, and again on each enumeration.
            return (from package in packages
                    select new
                    {
                        package, 
                        packageFile = new PackageFile(GetPackageFullPath(package), GetUnpackedPackagePath(package, unpackedPackagesPath))
                    }
                    into tmp
                    where !PackageId.IsNullOrEmpty(tmp.package.Id)
                    select tmp.packageFile);
        }

        private void Load()
        {
            // A previous scratch directory is removed on reload, and any error while removing it
            // is ignored.
            if (!string.IsNullOrEmpty(TemporaryPath))
            {
                try
                {
                    var dirInfo = new DirectoryInfo(TemporaryPath);
                    if (dirInfo.Exists)
                    {
                        dirInfo.Delete(true);
                    }
                }
                catch
                {
                }
            }
            // A unique name comes from creating a temp file and deleting it, then reusing its file
            // name as a directory under the temp path.
            var tempFile = Path.GetTempFileName();
            File.Delete(tempFile);
            var tempDirectoryName = Path.GetFileName(tempFile);
            if (!string.IsNullOrEmpty(tempDirectoryName))
            {
                TemporaryPath = Path.Combine(Path.GetTempPath(), tempDirectoryName);
                var directory = new DirectoryInfo(TemporaryPath);
                if (!directory.Exists)
                {
                    directory.Create();
                }
            }

            // Replaces the in-memory list with what the index file holds.
            PackageList = PackageList.ParseFromZipFile(ListFilePath);

            // The packages folder is created here so that later copies into it succeed.
            if (!string.IsNullOrEmpty(PackagesDirectory))
            {
                var directory = new DirectoryInfo(PackagesDirectory);
                if (!directory.Exists)
                {
                    directory.Create();
                }
            }
        }

        private Package FindById(PackageId id)
        {
            if (PackageId.IsNullOrEmpty(id))
            {
                return null;
            }
            // Callers such as AddPackageFile already hold this lock; Monitor lets the same thread
            // enter it again.
            lock (lockObj)
            {
                return PackageList.FirstOrDefault(it => it.Id == id);
            }
        }

        private string GetPackageFullPath(Package package)
        {
            return CombineWithinBase(PackagesDirectory, package.FileName);
        }
		
        private string GetUnpackedPackagePath(Package package, string basePath)
        {
     	    // Unpacked files go to base/Name/Version: for example, base out, name core and version
     	    // 1.2 give out\core\1.2.
     	    return CombineWithinBase(basePath, package.Name, (string)package.Version);
        }

        /// <summary>
        /// An empty base means the current directory. If any part is rooted, Path.Combine drops the
        /// earlier parts, so the result falls outside the base and throws.
        /// </summary>
        private static string CombineWithinBase(string basePath, params string[] parts)
        {
            var path = Path.Combine(new[] { basePath }.Concat(parts).ToArray());
            var baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var full = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path);
            if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("Package path lies outside of its base directory.");
            }
            return path;
        }

        /// <summary>
        /// Reads the locally stored archive for the package's file name and returns what
        /// ParseFromZipFile yields for it.
        /// </summary>
        public Package GetCachedPackage(Package package)
        {
            var packageFullPath = GetPackageFullPath(package);
            return Package.ParseFromZipFile(packageFullPath);
        }
    }
}
