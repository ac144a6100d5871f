/*
 * Builds a PackageRepository from settings whose keys are matched with InvariantCultureIgnoreCase;
 * a null dictionary counts as empty.
 */
namespace RenroMex.PackageManagement.Repositories
{
	using System;
	using System.Collections.Generic;
	using Zalsania.Kernel.Extensions;

	public class PackageRepositoryFactory : IPackageRepositoryFactory
	{
		#region IPackageRepositoryFactory Members

		public IPackageRepository CreatePackageRepository(IDictionary<string, string> settings)
		{
			var ignoreCaseSettings = (settings ?? new Dictionary<string, string>()).ToDictionary(StringComparer.InvariantCultureIgnoreCase);
			var path = ignoreCaseSettings.SafeGetValue<string, string>("path", null);

			// Without a non-empty path no repository is made and null is returned.
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}

			return new PackageRepository(path);
		}

		#endregion
	}
}
