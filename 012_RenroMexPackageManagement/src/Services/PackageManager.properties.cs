/*
 * Exposes the local repository's path and emptiness by reading each straight from the repository.
 */
namespace RenroMex.PackageManagement.Services
{
	partial class PackageManager
	{
		#region IPackageRepository Members

		public string RepositoryPath
		{
			get { return PackageRepository.RepositoryPath; }
		}

		public bool IsEmpty
		{
			get { return PackageRepository.IsEmpty; }
		}

		#endregion
	}
}
