/*
 * Contract for building a local package repository from string settings.
 */
namespace RenroMex.PackageManagement.Repositories
{
	using System.Collections.Generic;

	public interface IPackageRepositoryFactory
	{
		IPackageRepository CreatePackageRepository(IDictionary<string, string> settings);
	}
}
