/*
 * Coordinates a local package repository, a remote package source built from named settings
 * groups, and a per-instance temporary folder for unpacking. Queries go straight to the
 * repository, and Update pulls the remote list into it. Download fetches packages into the
 * repository's packages directory and checks each cached copy's id and checksum. Install downloads
 * what is only remote, unpacks into the temporary folder and installs each file. Dispose removes
 * the temporary folder and disposes the repository.
 */
using System.Collections;
namespace RenroMex.PackageManagement.Services
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using RenroMex.Kernel.Differences;
	using RenroMex.PackageManagement.Packages;
	using RenroMex.PackageManagement.Packages.Exceptions;
	using RenroMex.PackageManagement.Repositories;
	using Zalsania.Kernel.Extensions;
	using Zalsania.Kernel.Specification;
	using Zalsania.Kernel.Versioning;
	using Version = Zalsania.Kernel.Versioning.Version;

	public partial class PackageManager : IPackageManager, IDisposable
	{
		private IPackageRepositoryFactory PackageRepositoryFactory { get; set; }
		private IRemotePackageSourceFactory RemotePackageSourceFactory { get; set; }

		/// <summary>
		/// Serializes the name lookup in FindClosestPackageId and the subscribing and unsubscribing
		/// of the forwarded download events.
		/// </summary>
		private readonly object lockObj = new object();

		/// <summary>
		/// The "local" and "remote" groups of factorySettings feed the two factories; a missing
		/// group is passed as null, which the factories treat as empty, so either member stays null
		/// when its factory is absent or returns null.
		/// </summary>
		public PackageManager
			(IPackageRepositoryFactory packageRepositoryFactory, IRemotePackageSourceFactory remotePackageSourceFactory,
				IDictionary<string, IDictionary<string, string>> factorySettings)
		{
			PackageRepositoryFactory = packageRepositoryFactory;
			RemotePackageSourceFactory = remotePackageSourceFactory;

			if (PackageRepositoryFactory != null)
			{
				PackageRepository = PackageRepositoryFactory.CreatePackageRepository(factorySettings.SafeGetValue("local", null));
			}

			if (RemotePackageSourceFactory != null)
			{
				RemotePackageSource = RemotePackageSourceFactory.CreateRemotePackageSource(factorySettings.SafeGetValue("remote", null));
			}

			Initialize();
		}

		private IPackageRepository PackageRepository { get; set; }
		private string TemporaryPath { get; set; }
		private IRemotePackageSource RemotePackageSource { get; set; }

		/// <summary>
		/// Sets TemporaryPath to a fresh folder under the system temp path, named after a temp file
		/// that is created and deleted at once so GetTempFileName supplies the name. Any folder
		/// already at TemporaryPath is removed first, ignoring failures.
		/// </summary>
		private void Initialize()
		{
			// removing temp directory if exists
			if (!string.IsNullOrEmpty(TemporaryPath))
			{
				try
				{
					var temporaryDirectory = new DirectoryInfo(TemporaryPath);

					if (temporaryDirectory.Exists)
					{
						temporaryDirectory.Delete(true);
					}
				}
				catch
				{
				}
			}

			// generate new temp file name
			var newTemporaryFile = Path.GetTempFileName();
			File.Delete(newTemporaryFile);
			var newTemporaryFileName = Path.GetFileName(newTemporaryFile);

			if (!string.IsNullOrEmpty(newTemporaryFileName))
			{
				TemporaryPath = Path.Combine(Path.GetTempPath(), newTemporaryFileName);
				var newTemporaryDirectory = new DirectoryInfo(TemporaryPath);

				// create directory for unpacking packages
				if (!newTemporaryDirectory.Exists)
				{
					newTemporaryDirectory.Create();
				}
			}
		}

		#region IPackageManager Members

		public void AddPackageFile(string inputFile, bool replaceExisting)
		{
			PackageRepository.AddPackageFile(inputFile, replaceExisting);
		}

		public void AddPackageFile(Stream stream, bool replaceExisting)
		{
			PackageRepository.AddPackageFile(stream, replaceExisting);
		}

		/// <summary>
		/// Needs a configured remote source. Any failure while fetching the list or merging it into
		/// the repository yields an empty Difference rather than an exception.
		/// </summary>
		public Difference<Package> Update(bool removeOutdatedPackages = false)
		{
			if (ReferenceEquals(RemotePackageSource, null))
			{
				throw new RemotePackageSourceNotConfiguredException();
			}

			try
			{
				var remotePackageList = RemotePackageSource.GetPackageList();
				Difference<Package> updates = PackageRepository.UpdatePackageList(remotePackageList, removeOutdatedPackages);

				return updates;
			}
			catch
			{
				return new Difference<Package>();
			}
		}

		public IList<Package> Find(Func<Package, bool> filter)
		{
			return PackageRepository.Find(filter);
		}

		public IList<Package> Find(ISpecification<Package> filter)
		{
			return Find(filter.IsSatisfiedBy);
		}

		public IList<Package> Find(ISpecification<PackageId> filter)
		{
			return Find(new MappedSpecification<Package, PackageId>(filter, it => it.Id));
		}

		/// <summary>
		/// Combines whichever filters are given with a logical and; when both are null, a null
		/// filter reaches the repository.
		/// </summary>
		public IList<Package> Find(Func<string, bool> packageNameFilter, Func<Version, bool> versionFilter)
		{
			Func<Package, bool> filter = null;

			if (!ReferenceEquals(packageNameFilter, null))
			{
				if (!ReferenceEquals(versionFilter, null))
				{
					filter = it => packageNameFilter(it.Name) && versionFilter(it.Version);
				}
				else
				{
					filter = it => packageNameFilter(it.Name);
				}
			}
			else if (!ReferenceEquals(versionFilter, null))
			{
				filter = it => versionFilter(it.Version);
			}

			return Find(filter);
		}

		/// <summary>
		/// First takes the highest available version that IsSubversionOf the required one; failing
		/// that, the highest version strictly below it. For example, with 1.0, 2.0 and 3.0
		/// available and none a subversion of 2.5, the result is 2.0; with only 3.0 available it is
		/// null.
		/// </summary>
		public PackageId FindClosestPackageId(string packageName, Version requiredVersion)
		{
			IList<Package> packageList;

			lock (lockObj)
			{
				packageList = Find(it => it.Name == packageName);
			}

			if (packageList == null)
			{
				return null;
			}

			var versions = packageList.Select(it => it.Id.Version).ToList();

			var suitableVersion = versions
				.Where(it => it.IsSubversionOf(requiredVersion))
				.OrderByDescending(it => it)
				.FirstOrDefault();

			if (!ReferenceEquals(suitableVersion, null))
			{
				return new PackageId(packageName, suitableVersion);
			}

			suitableVersion = versions
				.Where(it => it < requiredVersion)
				.OrderByDescending(it => it)
				.FirstOrDefault();

			if (ReferenceEquals(suitableVersion, null))
			{
				return null;
			}

			return new PackageId(packageName, suitableVersion);
		}

		public IList<Package> FindByIds(IList<PackageId> packageIds)
		{
			return PackageRepository.FindByIds(packageIds);
		}

		/// <summary>
		/// Packages known only remotely are downloaded and checked first, then every requested id
		/// is unpacked into TemporaryPath and installed into destinationPath. An unpacked file
		/// without a package id stops the run with an exception.
		/// </summary>
		public void Install(IList<PackageId> packageIds, string destinationPath)
		{
			if (ReferenceEquals(packageIds, null))
			{
				return;
			}

			var remotePackageIdList = PackageRepository.FindRemotePackages(packageIds);

			Download(remotePackageIdList);

			var packageFileList = PackageRepository.Unpack(packageIds, TemporaryPath);

			foreach (var packageFile in packageFileList)
			{
				if (PackageId.IsNullOrEmpty(packageFile.Package.Id))
				{
					throw new Exception("Package file is corrupted");
				}

				// Output and error lines of each install are relayed through this manager's
				// events; the handlers are removed in finally so a failed install does not leave
				// the file subscribed.
				packageFile.OutputDataReceived += OnPackageFileOnOutputDataReceived;
				packageFile.ErrorDataReceived += OnPackageFileOnErrorDataReceived;

				try
				{
					packageFile.Install(destinationPath);
				}
				finally
				{
					packageFile.OutputDataReceived -= OnPackageFileOnOutputDataReceived;
					packageFile.ErrorDataReceived -= OnPackageFileOnErrorDataReceived;
				}
			}
		}

		/// <summary>
		/// Downloads each distinct id into the repository's packages directory, then requires each
		/// cached copy to match the remote entry's Id and Checksum; any mismatch throws
		/// RemotePackageSourceCorruptedPackageException. Null or empty input does nothing.
		/// </summary>
		private void Download(IEnumerable<Package> packages)
		{
			if (ReferenceEquals(packages, null) || !packages.Any())
			{
				return;
			}

			if (ReferenceEquals(RemotePackageSource, null))
			{
				throw new RemotePackageSourceNotConfiguredException();
			}

			RemotePackageSource.Download(packages.Select(it => it.Id).Distinct(), PackageRepository.PackagesDirectory);

			Package currentPackage;

			foreach (var remotePackage in packages)
			{
				currentPackage = PackageRepository.GetCachedPackage(remotePackage);

				if (currentPackage.Id != remotePackage.Id || currentPackage.Checksum != remotePackage.Checksum)
				{
					throw new RemotePackageSourceCorruptedPackageException(remotePackage, currentPackage);
				}
			}
		}

		/// <summary>
		/// Every requested id must be in the repository's package list, or
		/// PackagesNotFoundException lists the missing ones. With replaceExisting all found
		/// packages are fetched; otherwise only those whose cached copy differs in Id or Checksum.
		/// </summary>
		public void Download(IList<PackageId> packageIds, bool replaceExisting)
		{
			if (ReferenceEquals(packageIds, null) || !packageIds.Any())
			{
				return;
			}

			if (ReferenceEquals(RemotePackageSource, null))
			{
				throw new RemotePackageSourceNotConfiguredException();
			}

			var foundPackageIdList = FindByIds(packageIds);
			var existingPackageIds = foundPackageIdList.Select(it => it.Id).ToList();
			var notExistingPackageIds = packageIds.Except(existingPackageIds).ToList();

			// if there are package ids that cannot be found, an exception is thrown
			if (notExistingPackageIds.Any())
			{
				throw new PackagesNotFoundException(new List<PackageId>(notExistingPackageIds));
			}

			// if replace does not matter, download all packages
			if (replaceExisting)
			{
				Download(foundPackageIdList);
				return;
			}

			// else download packages that don't exist in local repository or old versions of it
			var filteredPackages = foundPackageIdList
				.Select(package => new { package, existingPackage = PackageRepository.GetCachedPackage(package) })
				.Where(it => it.existingPackage.Id != it.package.Id || it.existingPackage.Checksum != it.package.Checksum)
				.Select(it => it.package)
				.ToList();

			Download(filteredPackages);
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Cleanup errors are ignored so disposal never throws; the repository is disposed too, so
		/// its temporary folder goes as well.
		/// </summary>
		public void Dispose()
		{
			try
			{
				var temporaryDirectory = new DirectoryInfo(TemporaryPath);

				if (temporaryDirectory.Exists)
				{
					temporaryDirectory.Delete(true);
				}

				if (PackageRepository != null)
				{
					PackageRepository.Dispose();
				}
			}
			catch
			{
			}
		}

		#endregion
	}
}
