/*
 * Contract for a remote package source that lists available packages, downloads chosen ids into a
 * folder and reports progress through events.
 */
namespace RenroMex.PackageManagement.Packages
{
	using System;
	using System.Collections.Generic;

	public interface IRemotePackageSource : IDisposable
	{
		IList<Package> GetPackageList();
		bool Download(IEnumerable<PackageId> ids, string destinationPath);

		event EventHandler<PackageDownloadProgressChangedEventArgs> PackageDownloadProgressChanged;
		event EventHandler<PackageDownloadedEventArgs> PackageDownloaded;
	}
}
