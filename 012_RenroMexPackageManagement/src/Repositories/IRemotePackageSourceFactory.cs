/*
 * Contract for building a remote package source from a string settings dictionary.
 */
namespace RenroMex.PackageManagement.Repositories
{
	using System.Collections.Generic;
	using RenroMex.PackageManagement.Packages;

	public interface IRemotePackageSourceFactory
	{
		IRemotePackageSource CreateRemotePackageSource(IDictionary<string, string> settings);
	}
}
