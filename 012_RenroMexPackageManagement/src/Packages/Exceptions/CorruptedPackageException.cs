/*
 * Exception that holds both the package description that was expected and the one actually found,
 * so a handler can compare them; no message is passed to the base exception.
 */
using System;
using System.Runtime.CompilerServices;
using RenroMex.PackageManagement.Packages;

namespace RenroMex.PackageManagement.Packages.Exceptions
{
    public class CorruptedPackageException : Exception
    {
        public CorruptedPackageException(Package expectedPackage, Package actualPackage)
        {
            ExpectedPackage = expectedPackage;
            ActualPackage = actualPackage;
        }

        #region Properties
        public Package ActualPackage { get; private set; }
        public Package ExpectedPackage { get; private set; }
        #endregion
    }
}
