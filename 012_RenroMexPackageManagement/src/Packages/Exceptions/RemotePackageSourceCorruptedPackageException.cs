/*
 * Corrupted-package error for the remote source; it only forwards the expected and actual packages
 * to its base.
 */
namespace RenroMex.PackageManagement.Packages.Exceptions
{
    public class RemotePackageSourceCorruptedPackageException : CorruptedPackageException
    {
        public RemotePackageSourceCorruptedPackageException(Package expectedPackage, Package actualPackage) : base(expectedPackage, actualPackage)
        {
        }
    }
}
