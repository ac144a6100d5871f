/*
 * Contract for a local package repository that stores package files, merges a remote package list
 * into its own, looks packages up and unpacks them for installation.
 */
using System.IO;
namespace RenroMex.PackageManagement.Repositories
{
	using System;
	using System.Collections.Generic;
	using RenroMex.Kernel.Differences;
	using RenroMex.PackageManagement.Packages;

	public interface IPackageRepository : IDisposable
	{
		void AddPackageFile(string inputFile, bool replaceExisting);
		void AddPackageFile(Stream stream, bool replaceExisting);

		Difference<Package> UpdatePackageList(IList<Package> newPackageList, bool removeOutdatedPackages = false);
		IList<Package> Find(Func<Package, bool> filter);

		IList<Package> FindByIds(IEnumerable<PackageId> packageIds);
		IEnumerable<Package> FindRemotePackages(IEnumerable<PackageId> ids);

		IEnumerable<PackageFile> Unpack(IEnumerable<PackageId> packageIds, string unpackedPackagesPath);

		string PackagesDirectory { get; }
		string RepositoryPath { get; }
		bool IsEmpty { get; }

		/// <summary>
		/// PackageManager compares the returned package's Id and Checksum with the remote entry to
		/// spot missing or stale local copies.
		/// </summary>
		Package GetCachedPackage(Package package);
	}
}
